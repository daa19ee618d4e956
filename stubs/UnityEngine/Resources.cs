// Stand-in for the engine's Resources (UnityEngine): files under the project's Resources folder copied next to the program.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        // By path without extension; an audio file comes back as an AudioClip; missing gives null.
        public static Object Load(string path)
        {
            string root = Path.Combine(AppContext.BaseDirectory, "Resources");
            string dir = Path.Combine(root, Path.GetDirectoryName(path));
            string name = Path.GetFileName(path);
            if (!Directory.Exists(dir))
                return null;
            string[] files = Directory.GetFiles(dir, name + ".*");
            for (int i = 0; i < files.Length; i++)
            {
                if (Path.GetFileNameWithoutExtension(files[i]) != name)
                    continue;
                string ext = Path.GetExtension(files[i]).ToLowerInvariant();
                if (ext == ".wav" || ext == ".mp3" || ext == ".ogg" || ext == ".aif" || ext == ".aiff")
                    return new AudioClip(name);
            }
            return null;
        }
    }
}
