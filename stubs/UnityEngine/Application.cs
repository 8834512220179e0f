// Stand-in for the Unity engine's Application: an Android build, the machine's language, a data
// folder the host chooses, blank screenshots in place of the renderer and level loads.
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;

namespace UnityEngine {

	public enum RuntimePlatform { OSXEditor, WindowsEditor, Android }

	public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, Japanese }

	public static class Application {
		/// <summary>
		/// This is fixed to Android, whereas Unity reports the platform the player actually runs
		/// on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage = Language(CultureInfo.CurrentUICulture.Name);
		/// <summary>
		/// This is a writable field that the host sets, whereas Unity's persistentDataPath is
		/// read-only and chosen by the engine.
		/// </summary>
		public static string persistentDataPath = Path.GetTempPath();
		public static int loadedLevel;

		private static SystemLanguage Language (string culture) {
			if (culture.StartsWith("zh")) {
				return culture.Contains("Hant") || culture.EndsWith("TW") || culture.EndsWith("HK") || culture.EndsWith("MO")
					? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
			}
			return culture.StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
		}

		// Reloads at the end of the frame.
		public static void LoadLevel (int index) {
			Engine.levelToLoad = index;
		}

		// Writes a blank black PNG of the screen's size into persistentDataPath.
		public static void CaptureScreenshot (string filename) {
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest)) {
				z.Write(new byte[(Screen.width + 1) * Screen.height]);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", [.. BigEndian((uint)Screen.width), .. BigEndian((uint)Screen.height), 8, 0, 0, 0, 0]);
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			Directory.CreateDirectory(persistentDataPath);
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), png.ToArray());
		}

		private static void Chunk (Stream png, string type, byte[] data) {
			byte[] body = new byte[data.Length + 4];
			System.Text.Encoding.ASCII.GetBytes(type).CopyTo(body, 0);
			data.CopyTo(body, 4);
			uint crc = 0xffffffff;
			foreach (byte b in body) {
				crc ^= b;
				for (int k = 0; k < 8; k++) {
					crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
				}
			}
			png.Write(BigEndian((uint)data.Length));
			png.Write(body);
			png.Write(BigEndian(~crc));
		}

		private static byte[] BigEndian (uint n) {
			return new byte[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n };
		}
	}
}
