using System.Security.Cryptography;

namespace Syvetix.Utils
{
	public static class CommonCryptography
	{
		/// <summary>
		/// Reads a message that the program keeps encrypted. An empty message is empty. The key of the program's
		/// encrypted messages is not part of this build, so any other message can't be read here.
		/// </summary>
		public static string DecryptMessage(string encryptedMessage, string key)
		{
			if (string.IsNullOrEmpty(encryptedMessage))
				return string.Empty;
			throw new CryptographicException("The message can't be read: its key is not part of this build.");
		}
	}
}
