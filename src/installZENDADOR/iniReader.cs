/*
 * Scans a text file line by line for lines that begin with a given prefix, and returns the rest of
 * the last such line; otherwise it returns "259", including when the file is missing or reading
 * fails.
 */
using System;
using System.IO;

namespace installZENDADOR {
    public class iniReader {
        private const int MAX_ENTRY = 0X8000;

        private string m_Filename;
        private string m_Section;
        public iniReader(string file) {
            Filename = file;
        }



        public string Filename {
            get { return m_Filename; }
            set { m_Filename = value; }
        }



        internal string getResult(string section) {
            string _result = "259";
            try {
                if (System.IO.File.Exists(Filename)) {
                    using (StreamReader sr = new StreamReader(Filename)) {

                        string line;
                        // Read lines from the file until the end of 
                        // the file is reached.
                        while ((line = sr.ReadLine()) != null) {
                            // A later match overwrites an earlier one. Replace strips every
                            // occurrence of the prefix, not just the leading one: for example,
                            // section "a=" on the line "a=1a=" gives "1".
                            if (line.StartsWith(section)) {
                                _result = line.Replace(section, "");
                            }
                        }

                    }
                }
            } catch (Exception) { }

            return _result;
        }


    }
}
