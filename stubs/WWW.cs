// Stand-in for the Unity engine's WWW (Unity 3/4 API), for the file:// images that the game loads: it reads the
// file and makes a Texture2D of the image's real size, decoded by the StbImageSharp package.
using System.IO;
using StbImageSharp;

namespace UnityEngine {
	public class WWW {
		public Texture2D texture;
		public bool isDone;

		public WWW(string url) {
			string path = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
			ImageResult image = ImageResult.FromMemory(File.ReadAllBytes(path));
			texture = new Texture2D(image.Width, image.Height) { name = Path.GetFileName(path) };
			isDone = true;
		}
	}
}
