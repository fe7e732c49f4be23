// Stand-in for the game engine's PlayerPrefs: kept in a plain file, a "key<TAB>value" a line, so
// that values last from one start of the program to the next.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerPrefs {

		static string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		// Where the file is; the host may point it elsewhere.
		public static string path {
			get { return file; }
			set { file = value; values = null; }
		}

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					foreach (var line in File.Exists(file) ? File.ReadAllLines(file) : new string[0]) {
						string[] pair = line.Split('\t', 2);
						values[pair[0]] = pair[1];
					}
				}
				return values;
			}
		}

		public static bool HasKey(string key) {
			return Values.ContainsKey(key);
		}

		public static int GetInt(string key) {
			int value;
			int.TryParse(GetString(key), out value);
			return value;
		}

		public static string GetString(string key) {
			string value;
			return Values.TryGetValue(key, out value) ? value : "";
		}

		public static void SetInt(string key, int value) {
			SetString(key, value.ToString());
		}

		public static void SetString(string key, string value) {
			Values[key] = value;
			File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + p.Value));
		}

		public static void DeleteAll() {
			Values.Clear();
			File.Delete(file);
		}
	}
}
