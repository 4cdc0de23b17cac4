using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;

namespace Syvetix.GSUtils
{
	/// <summary>Compression of the program's data files, and their encryption for upload.</summary>
	public static class Crypto
	{
		/// <summary>The file's content, gzip-compressed.</summary>
		public static byte[] CompressFileToBytes(string file)
		{
			using (var output = new MemoryStream())
			{
				using (var gzip = new GZipStream(output, CompressionMode.Compress))
				using (FileStream input = File.OpenRead(file))
					input.CopyTo(gzip);
				return output.ToArray();
			}
		}

		/// <summary>Writes the content of a compressed file (as CompressFileToBytes makes them) to another file.</summary>
		public static void DeCompRess(string compressedFile, string outputFile)
		{
			using (FileStream input = File.OpenRead(compressedFile))
				DeCompRess(input, outputFile);
		}

		/// <summary>Writes the content of compressed bytes (as CompressFileToBytes makes them) to a file.</summary>
		public static void DeCompRess(Stream input, string outputFile)
		{
			using (var gzip = new GZipStream(input, CompressionMode.Decompress))
			using (FileStream output = File.Create(outputFile))
				gzip.CopyTo(output);
		}

		/// <summary>
		/// Compresses a file and encrypts it with the key, for upload: a random 16-byte salt, a random 16-byte IV, then
		/// AES-256-CBC of the gzip-compressed content under the PBKDF2 (10000 rounds) key of the key and the salt.
		/// </summary>
		public static void Compress(string sourceFile, string destinationFile, string key)
		{
			byte[] compressed = CompressFileToBytes(sourceFile);
			byte[] salt = new byte[16];
			using (var random = RandomNumberGenerator.Create())
				random.GetBytes(salt);
			using (var derived = new Rfc2898DeriveBytes(key ?? "", salt, 10000))
			using (Aes aes = Aes.Create())
			{
				aes.Key = derived.GetBytes(32);
				aes.GenerateIV();
				using (FileStream output = File.Create(destinationFile))
				{
					output.Write(salt, 0, salt.Length);
					output.Write(aes.IV, 0, aes.IV.Length);
					using (var encrypt = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
						encrypt.Write(compressed, 0, compressed.Length);
				}
			}
		}
	}
}
