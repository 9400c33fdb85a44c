/*
 * Reads and writes raw save bytes at a file path, turning any exception into a false result
 * instead of throwing.
 */
using System.IO;
using System;
public static class SaveDataHelper
{
    /// <summary>
    /// 路径文件读取存储存档的文件
    /// </summary>
    public static bool LoadSaveData(string path,out byte[] bytes)
    {
        bool tag = false;
        try
        {
            using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                // Sizes the buffer to the whole file and fills it with a single Read call.
                bytes = new byte[fileStream.Length];
                fileStream.Read(bytes, 0, bytes.Length);
                tag = true;
            }
        }
        catch (Exception)
        {
            // On failure bytes is null, so callers check the returned flag before using it.
            bytes = null;
            tag = false;
        }

        return tag;
    }

    /// <summary>
    /// 存储数据到路径中的文件
    /// </summary>
    public static bool SaveData(byte[] bytes,string path)
    {
        bool tag = false;
        try
        {
            // FileMode.Create makes a new file or truncates an existing one, so the previous save
            // is replaced.
            using (FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                fileStream.Write(bytes, 0, bytes.Length);
                tag = true;
            }
        }
        catch (Exception)
        {
            tag = false;
        }
        return tag;
    }

    /// <summary>
    /// 文件路径是否存在
    /// </summary>
    public static bool isExist(string path)
    {
        if (File.Exists(path))
            return true;
        return false;
    }

}
