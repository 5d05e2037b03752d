namespace Acme.Cloud.DataService.Interfaces
{
    /// <summary>
    /// Keeps the player's values by key; Save makes them last beyond the session.
    /// </summary>
    public interface IDataService
    {
        long GetLong(string key, long defaultValue);
        long GetLong(string key);
        void SetLong(string key, long value);
        void SetString(string key, string value);
        void SetFloat(string key, float value);
        bool Has(string key);
        void SetObject<T>(string key, T value);
        T GetObject<T>(string key, T defaultValue);
        T GetObject<T>(string key);
        void Load();
        int GetInt(string key, int defaultValue);
        int GetInt(string key);
        void Delete(string key);
        void Save();
        string GetString(string key, string defaultValue);
        string GetString(string key);
        void SetBool(string key, bool value);
        bool GetBool(string key, bool defaultValue);
        bool GetBool(string key);
        float GetFloat(string key, float defaultValue);
        float GetFloat(string key);
        void SetInt(string key, int value);
        void Clear();
    }
}
