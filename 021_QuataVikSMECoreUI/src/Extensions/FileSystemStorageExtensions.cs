/*
 * Turns file-system exceptions into ASException messages from Resources, with one overload naming
 * the file and one not. Every branch throws, and exceptions of any other kind are rethrown as they
 * are.
 */
using QuataVik.SME.Common;
using System;
using System.IO;
using System.Windows;

namespace QuataVik.SME.Core.UI.Extensions
{
	public static class FileSystemStorageExtensions
	{
		public static void ThrowStorageException(this Exception ex, string fileFullName)
		{
 			if (ex is UnauthorizedAccessException)
			{
				// The message carries the logged-in user's description from Settings.LoginService
				// as well as the path.
				throw new ASException(string.Format(Resources.NoAccessToPath, Settings.LoginService.UserDescription, fileFullName));
			}
			else if (ex is FileNotFoundException)
			{
				throw new ASException(string.Format(Resources.FileDoesNotExist, fileFullName));
			}
			else if (ex is NotSupportedException || ex is DirectoryNotFoundException || (ex is IOException && (ex.HResult & 0xFFFF) != 32)  || ex is ArgumentException)
			{
				throw new ASException(string.Format(Resources.IncorrectFileDirectoryPath, fileFullName));
			}
			else if (ex is IOException && (ex.HResult & 0xFFFF) == 32)
			{
				throw new ASException(string.Format(Resources.ApplicationCannotAccessTheFile, fileFullName));
			}
			else
			{
				throw ex;
			}
		}

		public static void ThrowStorageException(this Exception ex)
		{
			if (ex is UnauthorizedAccessException)
			{
				throw new ASException(string.Format(Resources.NoAccessToPathWithoutName, Settings.LoginService.UserDescription));
			}
			else if (ex is FileNotFoundException)
			{
				throw new ASException(string.Format(Resources.FileDoesNotExistWithoutName));
			}
			else if (ex is NotSupportedException || ex is DirectoryNotFoundException || (ex is IOException && (ex.HResult & 0xFFFF) != 32) || ex is ArgumentException)
			{
				throw new ASException(string.Format(Resources.IncorrectFileDirectoryPathWithoutName));
			}
			else if (ex is IOException && (ex.HResult & 0xFFFF) == 32)
			{
				throw new ASException(string.Format(Resources.ApplicationCannotAccessTheFileWithoutName));
			}
			else
			{
				throw ex;
			}
		}
	}
}
