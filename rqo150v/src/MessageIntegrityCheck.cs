using System;
using System.Security.Cryptography;

namespace rqo150v
{
	/// <summary>
	/// The integrity check of a request body against its MIC (X-AcctSyncMIC): the base64 MD5 digest
	/// of the body's UTF-8 bytes, as in a Content-MD5 header (guess). No MIC, no check.
	/// </summary>
	internal static class MessageIntegrityCheck
	{
		public static void Verify(string body, string mic)
		{
			if (mic.Length == 0)
			{
				return;
			}
			using (MD5 md5 = MD5.Create())
			{
				if (Convert.ToBase64String(md5.ComputeHash(TextHelper.ToUtf8(body))) != mic.Trim())
				{
					throw new RequestException(400, "The MIC does not match the request.");
				}
			}
		}
	}
}
