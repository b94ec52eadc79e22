using System.Net.NetworkInformation;
using MongoDB.Bson.Serialization.Conventions;
using MongoDB.Driver;

/// <summary>
/// Checks licence keys against the licence server's database (KeyDocument: Key, Estado). A key is
/// free while its Estado is empty; validating it claims it by writing this machine's MAC address
/// into Estado, and stores the key beside the trial file so that the next start checks it again.
/// The server and the assets' address come from settings (environment variables), by default
/// this machine.
/// </summary>
public class KeyManager
{
    private static readonly string KeyFile = Path.Combine(Path.GetTempPath(), "SpaceShooter_Temp", "license_key.dat");
    private static readonly TimeSpan ServerTimeout = TimeSpan.FromSeconds(2);
    private const string DatabaseName = "spaceshooter";
    private const string CollectionName = "keys";

    private readonly string connectionString =
        Environment.GetEnvironmentVariable("SPACESHOOTER_KEYS_DB") ?? "mongodb://localhost:27017";

    public string AssetsBaseUrl { get; } =
        Environment.GetEnvironmentVariable("SPACESHOOTER_ASSETS_URL") ?? "http://localhost:8765/";

    /// <summary>The key stored on this machine by an earlier validation, or null.</summary>
    public string? ValidatedKey { get; private set; }

    /// <summary>True only once the server has confirmed a key in this run.</summary>
    public bool IsKeyValid { get; private set; }

    /// <summary>Why the last check failed: "invalid", "not_found", "timeout" or "error: ...".</summary>
    public string? KeyValidationError { get; private set; }

    static KeyManager()
    {
        ConventionRegistry.Register("KeyDocument", new ConventionPack { new IgnoreExtraElementsConvention(true) },
            type => type == typeof(KeyDocument));
    }

    public KeyManager()
    {
        try
        {
            if (File.Exists(KeyFile))
            {
                string saved = File.ReadAllText(KeyFile).Trim();
                ValidatedKey = saved.Length > 0 ? saved : null;
            }
        }
        catch (Exception ex)
        {
            Log.Write("No se pudo leer la key guardada: " + ex.Message);
        }
    }

    /// <summary>Claims a free key for this machine; a missing or already used key is refused.</summary>
    public Task<bool> ValidateKeyAsync(string key) => WithKeysAsync(async keys =>
    {
        var filter = Builders<KeyDocument>.Filter.Eq(d => d.Key, key)
            & (Builders<KeyDocument>.Filter.Eq(d => d.Estado, null) | Builders<KeyDocument>.Filter.Eq(d => d.Estado, ""));
        var result = await keys.UpdateOneAsync(filter, Builders<KeyDocument>.Update.Set(d => d.Estado, GetMacAddress()));
        if (result.ModifiedCount == 0)
        {
            KeyValidationError = "invalid";
            return false;
        }
        Directory.CreateDirectory(Path.GetDirectoryName(KeyFile)!);
        File.WriteAllText(KeyFile, key);
        ValidatedKey = key;
        IsKeyValid = true;
        return true;
    }, false);

    /// <summary>False only when the saved key belongs to another machine; other failures are left to ValidateSavedKeyAsync.</summary>
    public Task<bool> ValidateMacAddressAsync() => WithKeysAsync(async keys =>
    {
        var document = await FindSavedAsync(keys);
        return document == null || document.Estado == GetMacAddress();
    }, true);

    /// <summary>Confirms that the saved key still exists on the server.</summary>
    public Task<bool> ValidateSavedKeyAsync() => WithKeysAsync(async keys =>
    {
        if (await FindSavedAsync(keys) == null)
        {
            KeyValidationError = "not_found";
            return false;
        }
        IsKeyValid = true;
        return true;
    }, false);

    private async Task<KeyDocument?> FindSavedAsync(IMongoCollection<KeyDocument> keys) =>
        await keys.Find(d => d.Key == ValidatedKey).FirstOrDefaultAsync();

    private async Task<bool> WithKeysAsync(Func<IMongoCollection<KeyDocument>, Task<bool>> check, bool resultOnError)
    {
        KeyValidationError = null;
        try
        {
            var settings = MongoClientSettings.FromConnectionString(connectionString);
            settings.ServerSelectionTimeout = ServerTimeout;
            settings.ConnectTimeout = ServerTimeout;
            using var client = new MongoClient(settings);
            return await check(client.GetDatabase(DatabaseName).GetCollection<KeyDocument>(CollectionName));
        }
        catch (TimeoutException)
        {
            KeyValidationError = "timeout";
        }
        catch (Exception ex)
        {
            KeyValidationError = "error: " + ex.Message;
        }
        Log.Write("Servidor de keys: " + KeyValidationError);
        return resultOnError;
    }

    private static string GetMacAddress() =>
        NetworkInterface.GetAllNetworkInterfaces()
            .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
            .Select(n => n.GetPhysicalAddress().ToString())
            .FirstOrDefault(mac => mac.Length > 0) ?? "";
}
