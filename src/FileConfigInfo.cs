/*
 * Reads settings written as key=value lines from one text file into a lookup. Keys are lowercased
 * both when stored and when queried, so lookups ignore case. Values keep their case, and a key
 * that is not present reads as an empty string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using IConfig;

namespace VideoConfig
{
    public class FileConfigInfo:IConfigInfo
    {
        readonly Dictionary<string, string> configInfo;

        public FileConfigInfo(FileInfo file)
        {
            configInfo = new Dictionary<string, string>();
            string strLine = string.Empty;
            FileStream fs = new FileStream(file.FullName, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs, Encoding.Default);
            sr.BaseStream.Seek(0, SeekOrigin.Begin);
            while (true)
            {
                strLine = sr.ReadLine();
                if (strLine == null) break;
                if (!strLine.Contains("="))
                    continue;
                // All spaces and tabs are removed, including those inside values. For example,
                // "Area = North West // main" becomes "Area=NorthWest" once the comment is cut
                // below.
                strLine = strLine.Replace(" ", "");
                strLine = strLine.Replace("\t", "");
                int i = strLine.IndexOf("//");
                if (i >= 0) strLine = strLine.Remove(i);
                // Anything shorter than "k=v" is skipped, including a line whose only '=' was
                // inside the removed comment.
                if (strLine.Length < 3)
                    continue;
                string[] strs = strLine.Split('=');
                // Lines with more than one '=' are dropped, and when a key repeats, its first line
                // wins.
                if (strs.Length == 2 && !configInfo.ContainsKey(strs[0].ToLower()))
                    configInfo.Add(strs[0].ToLower(), strs[1]);
            }
            sr.Close();
            fs.Close();
        }
        public string this[string parameter]
        {
            get
            {
                if (configInfo.ContainsKey(parameter.ToLower()))
                    return configInfo[parameter.ToLower()];
                else
                    return string.Empty;
            }
        }
    }
}
