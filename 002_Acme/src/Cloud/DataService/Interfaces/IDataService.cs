namespace Acme.Cloud.DataService.Interfaces
{
    /// <summary>
    /// Keeps the player's values by key; Save makes them last beyond the session.
    /// </summary>
    public interface IDataService
    {
        void SetFloat(string key, float value);
        void Save();
        void SetBool(string key, bool value);
        bool GetBool(string key, bool defaultValue);
        float GetFloat(string key, float defaultValue);
    }
}
