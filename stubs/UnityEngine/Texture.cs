// Part of the Unity engine stand-in (plain, nothing renders): Texture, Texture2D (blank pixels, real PNG), TextureFormat.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture : Object
	{
		protected Texture() { }

		public virtual int width { get { return 0; } }
		public virtual int height { get { return 0; } }
	}

	public sealed class Texture2D : Texture
	{
		readonly int w, h;
		Color[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		/// <summary>Starts clear (0, 0, 0, 0).</summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			// The mipmap argument is ignored and no mip levels are made, whereas Unity allocates a
			// mip chain when it is true.
			w = width;
			h = height;
			this.format = format;
			pixels = new Color[width * height];
		}

		public override int width { get { return w; } }
		public override int height { get { return h; } }
		public TextureFormat format { get; private set; }

		/// <summary>Copies the screen's pixels in source to (destX, destY): nothing renders here, so the screen is black.</summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
		{
			int cols = (int)source.width, rows = (int)source.height;
			for (int y = 0; y < rows; y++)
				for (int x = 0; x < cols; x++)
				{
					int tx = destX + x, ty = destY + y;
					if (tx >= 0 && tx < w && ty >= 0 && ty < h) pixels[ty * w + tx] = Color.black;
				}
		}

		/// <summary>
		/// Apply does nothing here, unlike Unity, where it uploads the pixels to the GPU and, with
		/// makeNoLongerReadable true, drops the CPU copy so later reads fail; here the pixels stay
		/// readable.
		/// </summary>
		public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false) { }

		/// <summary>A real PNG of the pixels: RGB for RGB24, RGBA otherwise, 8 bits a channel.</summary>
		public byte[] EncodeToPNG()
		{
			bool alpha = format != TextureFormat.RGB24;
			int channels = alpha ? 4 : 3;
			byte[] raw = new byte[h * (1 + w * channels)];
			int i = 0;
			for (int y = h - 1; y >= 0; y--)
			{
				raw[i++] = 0; // filter: none
				for (int x = 0; x < w; x++)
				{
					Color c = pixels[y * w + x];
					raw[i++] = ToByte(c.r);
					raw[i++] = ToByte(c.g);
					raw[i++] = ToByte(c.b);
					if (alpha) raw[i++] = ToByte(c.a);
				}
			}
			MemoryStream packed = new MemoryStream();
			using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Optimal, true)) z.Write(raw, 0, raw.Length);

			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, (uint)w);
			BigEndian(header, 4, (uint)h);
			header[8] = 8; // bit depth
			header[9] = (byte)(alpha ? 6 : 2); // colour type: RGBA or RGB
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", packed.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte ToByte(float f) { return (byte)Math.Round(Mathf.Clamp01(f) * 255f); }

		static void BigEndian(byte[] b, int at, uint v)
		{
			b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			BigEndian(head, 0, (uint)data.Length);
			for (int k = 0; k < 4; k++) head[4 + k] = (byte)type[k];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFFu;
			for (int k = 4; k < 8; k++) crc = Crc(crc, head[k]);
			foreach (byte d in data) crc = Crc(crc, d);
			byte[] tail = new byte[4];
			BigEndian(tail, 0, crc ^ 0xFFFFFFFFu);
			s.Write(tail, 0, 4);
		}

		static readonly uint[] crcTable = MakeCrcTable();

		static uint[] MakeCrcTable()
		{
			uint[] t = new uint[256];
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
				t[n] = c;
			}
			return t;
		}

		static uint Crc(uint crc, byte b) { return crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8); }
	}
}
