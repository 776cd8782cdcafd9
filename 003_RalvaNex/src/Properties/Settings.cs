namespace RalvaNex.Properties {
    
    
    // Mono writes every setting that has not been read yet as empty when the settings are saved,
    // so each one is read before the save.
    internal sealed partial class Settings {
        
        public override void Save() {
            foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                object value = this[property.Name];
            }
            base.Save();
        }
    }
}
