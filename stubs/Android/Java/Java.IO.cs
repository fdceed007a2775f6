// Stand-in for Java.IO.File and Java.IO.FileOutputStream (Xamarin.Android, Mono.Android.dll):
// plain wrappers over this machine's file system. Paths are real local paths; Android's external
// storage is a folder of this machine (see Android.OS.Environment).
using System.IO;

namespace Java.IO
{
    public class File
    {
        public File(string pathname) { Path = pathname ?? throw new System.ArgumentNullException(nameof(pathname)); }

        /// <summary>
        /// When child is rooted, Path.Combine returns child alone, where java.io.File places it
        /// under parent.
        /// </summary>
        public File(File parent, string child)
            : this(parent == null ? child : System.IO.Path.Combine(parent.Path, child)) { }

        public string Path { get; }
        /// <summary>
        /// GetFullPath also resolves "." and ".." segments, which java.io.File.getAbsolutePath
        /// leaves in place.
        /// </summary>
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public bool Exists() => System.IO.File.Exists(Path) || Directory.Exists(Path);

        /// <summary>Creates this folder only; the parent must exist (as java.io.File.mkdir).</summary>
        public bool Mkdir()
        {
            if (Exists()) return false;
            var parent = System.IO.Path.GetDirectoryName(AbsolutePath.TrimEnd('/'));
            if (parent != null && !Directory.Exists(parent)) return false;
            try { Directory.CreateDirectory(Path); return true; } catch (IOException) { return false; } catch (System.UnauthorizedAccessException) { return false; }
        }

        /// <summary>Creates this folder and any missing parents (as java.io.File.mkdirs).</summary>
        public bool Mkdirs()
        {
            if (Exists()) return false;
            try { Directory.CreateDirectory(Path); return true; } catch (IOException) { return false; } catch (System.UnauthorizedAccessException) { return false; }
        }

        public bool Delete()
        {
            try
            {
                if (System.IO.File.Exists(Path)) { System.IO.File.Delete(Path); return true; }
                if (Directory.Exists(Path) && Directory.GetFileSystemEntries(Path).Length == 0) { Directory.Delete(Path); return true; }
            }
            catch (IOException) { }
            catch (System.UnauthorizedAccessException) { }
            return false;
        }

        public override string ToString() => Path;
    }

    public class FileOutputStream : System.IDisposable
    {
        readonly FileStream _stream;

        public FileOutputStream(File file)
        {
            try { _stream = new FileStream(file.Path, FileMode.Create, FileAccess.Write); }
            catch (IOException e) { throw new FileNotFoundException(file.Path + ": " + e.Message, e); }
            catch (System.UnauthorizedAccessException e) { throw new FileNotFoundException(file.Path + ": " + e.Message, e); }
        }

        public void Write(byte[] buffer) => _stream.Write(buffer, 0, buffer.Length);
        public void Flush() => _stream.Flush();
        public void Close() => _stream.Dispose();
        public void Dispose() => _stream.Dispose();
    }
}
