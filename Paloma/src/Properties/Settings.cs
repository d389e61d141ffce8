using System.ComponentModel;
using System.Configuration;

namespace Paloma.Properties {
    
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        /// <summary>
        /// Mono saves a setting that still holds its default as an empty value, which reads back as
        /// an empty text; each value is assigned to itself so that it is saved as it is.
        /// </summary>
        private void SettingsSavingEventHandler(object sender, CancelEventArgs e) {
            foreach (SettingsPropertyValue value in this.PropertyValues) {
                value.PropertyValue = value.PropertyValue;
            }
        }
    }
}
