/*
 * Builds an index of the *.config files in the config folder, grouped by the area and device
 * values each file declares. Each file is parsed with FileConfigInfo and kept only if both values
 * are non-empty. If several files share an area and device, whichever is read first is kept.
 * SingleConfig builds the index on its first call and returns the same instance afterwards. The
 * indexers and GetAreaDeviceList only read the index.
 */
using System.Collections.Generic;
using System.IO;
using IConfig;

namespace VideoConfig
{
    public class FileConfigReader : IConfigReader
    {
        static IConfigReader _config;
        readonly Dictionary<string, Dictionary<string, FileConfigInfo>> configInfos;
        readonly string path = @".\config";
        readonly string areaKey = "area";
        readonly string deviceKey = "device";

        /// <summary>
        /// Private, so the index is built only through SingleConfig.
        /// </summary>
        FileConfigReader()
        {
            // The relative path resolves against the process's current working directory.
            DirectoryInfo root = new DirectoryInfo(path);
            if (root.Exists)
            {
                configInfos = new Dictionary<string, Dictionary<string, FileConfigInfo>>();
                FileInfo[] files = root.GetFiles("*.config");
                for (int i = 0; i < files.Length; i++)
                {
                    FileInfo file = files[i];
                    FileConfigInfo config = new FileConfigInfo(file);
                    string area = config[areaKey];
                    string device = config[deviceKey];
                    if (area != string.Empty && device != string.Empty)
                    {
                        if (!configInfos.ContainsKey(area))
                        {
                            configInfos.Add(area, new Dictionary<string, FileConfigInfo>());
                        }
                        if (!configInfos[area].ContainsKey(device))
                        {
                            configInfos[area].Add(device, config);
                        }
                    }
                }
            }
            else
            {
                configInfos = new Dictionary<string, Dictionary<string, FileConfigInfo>>();
                // The missing folder is created and the index is left empty, so either indexer
                // then throws KeyNotFoundException.
                root.Create();
            }
        }

        public static IConfigReader SingleConfig
        {
            get
            {
                if (_config == null)
                {
                    _config = new FileConfigReader();
                    return _config;
                }
                else return _config;
            }
        }

        /// <summary>
        /// Area and device are stored as written, so they must match exactly, or
        /// KeyNotFoundException is thrown. The parameter name ignores case, and an unknown
        /// parameter yields an empty string.
        /// </summary>
        public string this[string area, string device, string parameter]
        {
            get
            {
                return configInfos[area][device][parameter];
            }
        }

        public IConfigInfo this[string area, string device]
        {
            get
            {
                return configInfos[area][device];
            }
        }

        public Dictionary<string, List<string>> GetAreaDeviceList()
        {
            // The results are built as new lists, so a caller changing them does not alter the
            // index.
            Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();
            foreach (KeyValuePair<string, Dictionary<string, FileConfigInfo>> kv in configInfos)
            {
                List<string> item = new List<string>();
                foreach (string s in kv.Value.Keys)
                {
                    item.Add(s);
                }
                result.Add(kv.Key, item);
            }

            return result;
        }
    }
}
