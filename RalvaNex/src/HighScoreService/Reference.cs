namespace RalvaNex.HighScoreService {
  using System.Diagnostics;
  using System.Web.Services;
  using System.ComponentModel;
  using System.Web.Services.Protocols;
  using System;
  using System.Xml.Serialization;
  
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Web.Services.WebServiceBindingAttribute(Name="HighScoreServiceSoap", Namespace="http://highscores.example/")]
  public partial class HighScoreService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback HelloWorldOperationCompleted;
    
    private System.Threading.SendOrPostCallback SetHighScoresOperationCompleted;
    
    private bool useDefaultCredentialsSetExplicitly;

    public HighScoreService() {
      this.Url = Properties.Settings.Default.RalvaNex_HighScoreService_HighScoreService;
      if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
        this.UseDefaultCredentials = true;
        this.useDefaultCredentialsSetExplicitly = false;
      }
      else {
        this.useDefaultCredentialsSetExplicitly = true;
      }
    }
    
    public new string Url {
      get {
        return base.Url;
      }
      set {
        if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
              && (this.useDefaultCredentialsSetExplicitly == false)) 
              && (this.IsLocalFileSystemWebService(value) == false))) {
          base.UseDefaultCredentials = false;
        }
        base.Url = value;
      }
    }
    
    public new bool UseDefaultCredentials {
      get {
        return base.UseDefaultCredentials;
      }
      set {
        base.UseDefaultCredentials = value;
        this.useDefaultCredentialsSetExplicitly = true;
      }
    }
    
    public event HelloWorldCompletedEventHandler HelloWorldCompleted;
    
    public event SetHighScoresCompletedEventHandler SetHighScoresCompleted;
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Highscores.example/HelloWorld", RequestNamespace="http://Highscores.example/", ResponseNamespace="http://Highscores.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string HelloWorld() {
      object[] results = this.Invoke("HelloWorld", new object[0]);
      return ((string)(results[0]));
    }
    
    public void HelloWorldAsync() {
      this.HelloWorldAsync(null);
    }
    
    public void HelloWorldAsync(object userState) {
      if ((this.HelloWorldOperationCompleted == null)) {
        this.HelloWorldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHelloWorldOperationCompleted);
      }
      this.InvokeAsync("HelloWorld", new object[0], this.HelloWorldOperationCompleted, userState);
    }
    
    private void OnHelloWorldOperationCompleted(object arg) {
      if ((this.HelloWorldCompleted != null)) {
        System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
        this.HelloWorldCompleted(this, new HelloWorldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
      }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Highscores.example/SetHighScores", RequestNamespace="http://Highscores.example/", ResponseNamespace="http://Highscores.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string SetHighScores(string guid, string name, int score) {
      object[] results = this.Invoke("SetHighScores", new object[] {
                    guid,
                    name,
                    score});
      return ((string)(results[0]));
    }
    
    public void SetHighScoresAsync(string guid, string name, int score) {
      this.SetHighScoresAsync(guid, name, score, null);
    }
    
    public void SetHighScoresAsync(string guid, string name, int score, object userState) {
      if ((this.SetHighScoresOperationCompleted == null)) {
        this.SetHighScoresOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetHighScoresOperationCompleted);
      }
      this.InvokeAsync("SetHighScores", new object[] {
                    guid,
                    name,
                    score}, this.SetHighScoresOperationCompleted, userState);
    }
    
    private void OnSetHighScoresOperationCompleted(object arg) {
      if ((this.SetHighScoresCompleted != null)) {
        System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
        this.SetHighScoresCompleted(this, new SetHighScoresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
      }
    }
    
    public new void CancelAsync(object userState) {
      base.CancelAsync(userState);
    }
    
    private bool IsLocalFileSystemWebService(string url) {
      if (((url == null) 
                || (url == string.Empty))) {
        return false;
      }
      System.Uri wsUri = new System.Uri(url);
      if (((wsUri.Port >= 1024) 
                && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
        return true;
      }
      return false;
    }
  }
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public partial class HelloWorldCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    
    internal HelloWorldCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
      this.results = results;
    }
    
    public string Result {
      get {
        this.RaiseExceptionIfNecessary();
        return ((string)(this.results[0]));
      }
    }
  }
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public partial class SetHighScoresCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    
    internal SetHighScoresCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
      this.results = results;
    }
    
    public string Result {
      get {
        this.RaiseExceptionIfNecessary();
        return ((string)(this.results[0]));
      }
    }
  }
}
