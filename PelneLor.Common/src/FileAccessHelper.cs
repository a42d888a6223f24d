/*
 * Wraps System.IO calls to write, read, delete and copy files by physical path. Missing files are
 * tolerated on read and delete, while write and copy let IO exceptions propagate to the caller.
 */
using System.IO;
using System.Text;

namespace PelneLor.Common
{
    /// <summary>
    /// 文本文件的读写和文件删除（物理路径）
    /// </summary>
    public class FileAccessHelper
    {
        /// <summary>
        /// 写文本文件
        /// </summary>
        /// <param name="append">true 时追加到文件末尾，否则覆盖</param>
        /// <param name="createDirectory">true 时先建立所在目录</param>
        public static void WriteTextFile(string path, string content, bool append, bool createDirectory, Encoding encoding)
        {
            if (createDirectory)
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            // With append false an existing file is truncated; with append true a missing file is
            // created.
            using (StreamWriter writer = new StreamWriter(path, append, encoding))
            {
                writer.Write(content);
            }
        }

        /// <summary>
        /// 读文本文件，文件不存在时返回空字符串
        /// </summary>
        public static string ReadTextFile(string path, Encoding encoding)
        {
            // A missing file and an existing empty file both give an empty string.
            return File.Exists(path) ? File.ReadAllText(path, encoding) : string.Empty;
        }

        /// <summary>
        /// 删除文件，文件不存在时不做任何事
        /// </summary>
        public static void FileDelete(string path)
        {
            if (File.Exists(path))
                File.Delete(path);
        }

        /// <summary>
        /// 删除文件，文件不存在时不做任何事
        /// </summary>
        public void Delete(string path)
        {
            // The instance form only delegates to the static FileDelete.
            FileDelete(path);
        }

        /// <summary>
        /// 复制文件
        /// </summary>
        /// <param name="overwrite">true 时覆盖已有的目标文件</param>
        public void CopyTo(string sourcePath, string targetPath, bool overwrite)
        {
            // Throws when the target exists and overwrite is false, or when the source is missing.
            File.Copy(sourcePath, targetPath, overwrite);
        }
    }
}
