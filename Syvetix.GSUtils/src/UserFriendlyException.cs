using System;

namespace Syvetix.GSUtils
{
	/// <summary>An error whose message is written for the user and is shown as it is.</summary>
	public class UserFriendlyException : Exception
	{
		public UserFriendlyException(string message) :
			base(message)
		{
		}

		public UserFriendlyException(string message, Exception innerException) :
			base(message, innerException)
		{
		}
	}
}
