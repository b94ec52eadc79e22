/*
 * Keeps a local copy of the game's assets in the temp folder and checks it against a manifest of
 * SHA-256 hashes. The server address must be set with SetAssetsBaseUrlFromBackend first, because
 * every download URL is that base plus a relative path such as sounds/shoot.wav. EnsureAssetsAsync
 * and EnsureBossAssetsAsync fetch only files not yet on disk, and a failed download is logged and
 * leaves its file missing. SaveManifestFromCurrentAssetsAsync records the hash of whatever files
 * are present, and a later VerifyIntegrityAsync compares the disk against that record.
 * DeleteLocalAssetFoldersAndManifest removes the three folders and the manifest, so the next pass
 * downloads everything again.
 */
using System.Security.Cryptography;
using System.Text.Json;

/// <summary>
/// Downloads the game's sounds, images and bosses from the asset server into a local folder beside
/// the trial file, and keeps a manifest of their hashes that the next start checks the files
/// against. When the server cannot be reached, files are left missing and the game uses its
/// local fallbacks.
/// </summary>
public static class AssetDownloader
{
    /// <summary>
    /// The same SpaceShooter_Temp folder that KeyManager keeps its key file in; the manifest's
    /// relative paths are resolved against this root.
    /// </summary>
    private static readonly string Root = Path.Combine(Path.GetTempPath(), "SpaceShooter_Temp", "assets");
    private static readonly string ManifestPath = Path.Combine(Root, "manifest.json");
    private static readonly string[] Sounds = { "shoot.wav", "explosion.wav", "player_hit.wav", "game_over.wav", "music.ogg" };
    private static readonly string[] Images = { "player.png", "enemy.png", "boss.png", "weapon_drop.png", "wall.png" };
    private const string BossListFile = "bosses/list.txt";
    /// <summary>
    /// One client serves every request, and the 3-second timeout makes an unreachable server fail
    /// each file after about 3 seconds rather than hang.
    /// </summary>
    private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(3) };
    private static string baseUrl = "";

    public static string GetSoundsPath() => Path.Combine(Root, "sounds");
    public static string GetImagesPath() => Path.Combine(Root, "images");
    public static string GetBossesPath() => Path.Combine(Root, "bosses");

    /// <summary>
    /// Guarantees a trailing slash: "base" becomes "base/" and "base/" stays as it is, so relative
    /// paths can be appended directly.
    /// </summary>
    public static void SetAssetsBaseUrlFromBackend(string url) => baseUrl = url.EndsWith('/') ? url : url + "/";

    /// <summary>True when the manifest exists and every file it lists is present with the same hash.</summary>
    public static async Task<bool> VerifyIntegrityAsync()
    {
        try
        {
            if (!File.Exists(ManifestPath))
                return false;
            var manifest = JsonSerializer.Deserialize<Dictionary<string, string>>(await File.ReadAllTextAsync(ManifestPath));
            if (manifest == null)
                return false;
            // An empty manifest passes, since no entry is checked.
            foreach (var (relative, hash) in manifest)
            {
                string path = Path.Combine(Root, relative);
                // The hashes are compared as the uppercase hex strings HashAsync produces. Any
                // changed byte or a missing listed file fails the check, while files present but
                // not listed are ignored.
                if (!File.Exists(path) || await HashAsync(path) != hash)
                    return false;
            }
            return true;
        }
        catch (Exception ex)
        {
            Log.Write("Manifest ilegible: " + ex.Message);
            return false;
        }
    }

    public static void DeleteLocalAssetFoldersAndManifest()
    {
        // Each folder is deleted recursively, boss subfolders included, and a folder that does not
        // exist is skipped.
        foreach (string folder in new[] { GetSoundsPath(), GetImagesPath(), GetBossesPath() })
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        if (File.Exists(ManifestPath))
            File.Delete(ManifestPath);
    }

    public static async Task EnsureAssetsAsync()
    {
        foreach (string sound in Sounds)
            await DownloadIfMissingAsync("sounds/" + sound);
        foreach (string image in Images)
            await DownloadIfMissingAsync("images/" + image);
    }

    public static async Task SaveManifestFromCurrentAssetsAsync()
    {
        // Sorted, so the written JSON lists the files in a stable order.
        var manifest = new SortedDictionary<string, string>();
        foreach (string folder in new[] { GetSoundsPath(), GetImagesPath(), GetBossesPath() })
        {
            if (!Directory.Exists(folder))
                continue;
            // Keys use forward slashes on every platform, as in sounds/shoot.wav or
            // bosses/name/file, which matches the relative paths that downloads use.
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                manifest[Path.GetRelativePath(Root, file).Replace('\\', '/')] = await HashAsync(file);
        }
        // The root is created first, so the write succeeds even when no asset folder existed; in
        // that case the manifest is an empty object.
        Directory.CreateDirectory(Root);
        await File.WriteAllTextAsync(ManifestPath, JsonSerializer.Serialize(manifest));
    }

    /// <summary>The boss names the server lists, one a line; none when it cannot be reached.</summary>
    public static async Task<List<string>> GetBossListFromServerAsync()
    {
        try
        {
            string list = await Http.GetStringAsync(baseUrl + BossListFile);
            // Trimming each piece after splitting on '\n' also drops the '\r' of CRLF lines, and
            // blank lines are skipped.
            return list.Split('\n').Select(name => name.Trim()).Where(name => name.Length > 0).ToList();
        }
        catch (Exception ex)
        {
            Log.Write("Lista de jefes no disponible: " + ex.Message);
            return new List<string>();
        }
    }

    public static async Task EnsureBossAssetsAsync(string bossName, string[] files)
    {
        foreach (string file in files)
            await DownloadIfMissingAsync($"bosses/{bossName}/{file}");
    }

    private static async Task DownloadIfMissingAsync(string relative)
    {
        string path = Path.Combine(Root, relative);
        // A file that already exists is kept even if its contents differ from the server's; only
        // VerifyIntegrityAsync notices that.
        if (File.Exists(path))
            return;
        try
        {
            byte[] data = await Http.GetByteArrayAsync(baseUrl + relative);
            // The folder is created only after a successful download, so a failed download leaves
            // no empty folder behind.
            Directory.CreateDirectory(Path.GetDirectoryName(path)!);
            await File.WriteAllBytesAsync(path, data);
        }
        catch (Exception ex)
        {
            Log.Write($"No se pudo descargar {relative}: {ex.Message}");
        }
    }

    private static async Task<string> HashAsync(string path)
    {
        await using var stream = File.OpenRead(path);
        return Convert.ToHexString(await SHA256.HashDataAsync(stream));
    }
}
