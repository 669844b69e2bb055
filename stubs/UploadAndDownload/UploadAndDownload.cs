// Stand-in for the UploadAndDownload downloader asset and for the storage server behind it. A download of
// https://storage.example/<path> is served, a frame later, from the local folder that stands for that host:
// the environment variable STORAGE_EXAMPLE_ROOT, else the Storage folder beside the program. A file
// <path>.sql there is served as the SQLite database that its SQL builds. Other hosts fail as offline.
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class UploadAndDownload : MonoBehaviour
{
    public class Data
    {
        public string url, path;
        public byte[] bytes;
    }

    public static event Action<Data> onDownloadComplete;
    public static event Action<string> onUploadComplete;
    public static event Action<string> onError;
    public static event Action<float> onProgress;
    public static event Action<float> onUploadProgress;
    public static event Action<string> onSaved;

    public const string Host = "https://storage.example/";
    public static string StorageRoot
    {
        get
        {
            var env = Environment.GetEnvironmentVariable("STORAGE_EXAMPLE_ROOT");
            return string.IsNullOrEmpty(env) ? Path.Combine(AppContext.BaseDirectory, "Storage") : env;
        }
    }

    public string downloadDirectory = "";
    public bool IsDownloading { get; private set; }
    public bool IsUploading { get; private set; }
    Coroutine running;

    public void Download(string url, bool saveToDisk, bool fromDisk, string fileName)
    {
        IsDownloading = true;
        running = StartCoroutine(Fetch(url, saveToDisk, fileName));
    }

    IEnumerator Fetch(string url, bool saveToDisk, string fileName)
    {
        yield return null;
        var data = new Data { url = url };
        string error = null;
        try
        {
            if (!url.StartsWith(Host)) throw new IOException("Cannot resolve destination host: " + url);
            var source = Path.Combine(StorageRoot, url.Substring(Host.Length));
            if (File.Exists(source)) data.bytes = File.ReadAllBytes(source);
            else if (File.Exists(source + ".sql")) data.bytes = BuildDatabase(File.ReadAllText(source + ".sql"));
            else throw new IOException("404 Not Found: " + url);
        }
        catch (Exception e) { error = e.Message; }
        IsDownloading = false;
        if (error != null) { onError?.Invoke(error); yield break; }
        onProgress?.Invoke(1f);
        onDownloadComplete?.Invoke(data);
        if (!saveToDisk) yield break;
        Directory.CreateDirectory(downloadDirectory);
        data.path = Path.Combine(downloadDirectory, fileName);
        File.WriteAllBytes(data.path, data.bytes);
        onSaved?.Invoke(data.path);
    }

    internal static byte[] BuildDatabase(string sql)
    {
        var file = Path.GetTempFileName();
        using (var conn = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + file + ";Pooling=False"))
        {
            conn.Open();
            using var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }
        var bytes = File.ReadAllBytes(file);
        File.Delete(file);
        return bytes;
    }

    public void Stop()
    {
        if (running != null) StopCoroutine(running);
        IsDownloading = IsUploading = false;
    }

    /// <summary>
    /// Unlike the real asset, this stub never uploads anything: both upload calls report the host
    /// as unreachable through onError at once, so onUploadComplete and onUploadProgress are never
    /// raised and IsUploading stays false.
    /// </summary>
    public void UploadBytes(string phpUrl, string folder, string fileName, byte[] bytes) => onError?.Invoke("Cannot resolve destination host: " + phpUrl);
    public void UploadFile(string phpUrl, string folder, string filePath) => onError?.Invoke("Cannot resolve destination host: " + phpUrl);
}
