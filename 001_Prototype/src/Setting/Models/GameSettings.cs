using Acme.Cloud.DataService.Interfaces;
using Acme.Localization.Interfaces;

namespace Setting.Models
{
    /// <summary>
    /// The player's settings: read from the data service at start, changed in memory, kept by
    /// Save.
    /// </summary>
    public class GameSettings
    {
        private const string VibrationKey = "Settings.Vibration";
        private const string GraphicsKey = "Settings.Graphics";
        private const string SensitivityKey = "Settings.Sensitivity";
        private const string VolumeKey = "Settings.Volume";

        private readonly IDataService _data;
        private readonly ILocalizationLanguage _language;

        public bool Vibration { get; set; }
        public bool Graphics { get; set; }
        public float Sensitivity { get; set; }
        public float Volume { get; set; }

        public GameSettings(IDataService data, ILocalizationLanguage language)
        {
            _data = data;
            _language = language;

            Vibration = _data.GetBool(VibrationKey, true);
            Graphics = _data.GetBool(GraphicsKey, true);
            Sensitivity = _data.GetFloat(SensitivityKey, 1f);
            Volume = _data.GetFloat(VolumeKey, 1f);
        }

        /// <summary>
        /// Turns vibration over and returns the new value.
        /// </summary>
        public bool SetVibration()
        {
            Vibration = !Vibration;
            return Vibration;
        }

        /// <summary>
        /// Turns the cell-shaded graphics over and returns the new value.
        /// </summary>
        public bool SetGraphics()
        {
            Graphics = !Graphics;
            return Graphics;
        }

        public void Save()
        {
            _data.SetBool(VibrationKey, Vibration);
            _data.SetBool(GraphicsKey, Graphics);
            _data.SetFloat(SensitivityKey, Sensitivity);
            _data.SetFloat(VolumeKey, Volume);
            _data.Save();
        }

        public void NextLanguage()
        {
            _language.NextLanguage();
        }
    }
}
