namespace RalvaNex.Properties {
    
    
    // Mono writes every setting that still holds its default as empty when the settings are
    // saved, so each one is set to its own value before the save.
    internal sealed partial class Settings {
        
        public override void Save() {
            foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }
    }
}
