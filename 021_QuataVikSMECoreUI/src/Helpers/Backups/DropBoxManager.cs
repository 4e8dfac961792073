/*
 * Moves backup files to and from Dropbox. An upload sends one file directly, or several files as
 * consecutive parts of one upload session that becomes a single Dropbox file. A download streams a
 * Dropbox file in chunks into a local temp file. Both report progress through IProgress and check
 * for cancellation between parts or chunks.
 */
using Dropbox.Api;
using Dropbox.Api.Files;
using Dropbox.Api.Stone;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace QuataVik.SME.Core.UI.Helpers.Backups
{
	public static class DropBoxManager
	{
		/// <summary>
		/// The local files are deleted after the upload whether it finished or was cancelled, and
		/// only then is cancellation rethrown. An empty list uploads nothing.
		/// </summary>
		public static async Task UploadToDropBox(DropboxClient dbx, List<string> files, string fileName, IProgress<ProgressIndicationValue> progress, CancellationToken ct)
		{
			string sessionId = null;
			uint totalLength = 0, uploaded = 0;

			ProgressIndicationValue progressValue = new ProgressIndicationValue { ProgressStep = ProgressStep.UploadToDropBox, Percent = 0 };
			progress.Report(progressValue);

			foreach (string file in files)
			{
				// A file longer than uint.MaxValue bytes makes Convert.ToUInt32 throw here.
				totalLength += Convert.ToUInt32(new FileInfo(file).Length);
			}

            if (files.Count == 1)
            {
                using var stream = new FileStream(files[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				await dbx.Files.UploadAsync(new UploadArg("/" + fileName), stream);
				progressValue.Percent = 100;
				progress.Report(progressValue);
			}
            else
            {
				for (int idx = 0; idx < files.Count; idx++)
				{
					using var stream = new FileStream(files[idx], FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
					// The first part opens the session, middle parts append at the cursor offset,
					// and the last part commits everything to /fileName. Example: parts of 40, 30
					// and 30 MB report 40, 70 and 100 percent. With two parts, the second one both
					// appends and commits.
					if (idx == 0)
					{
						uint tmpLength = (uint)stream.Length;
						UploadSessionStartResult result = await dbx.Files.UploadSessionStartAsync(new UploadSessionStartArg(), stream);
						uploaded += tmpLength;
						sessionId = result.SessionId;

						progressValue.Percent = (short)(Convert.ToDouble(uploaded) / Convert.ToDouble(totalLength) * 100);
						progress.Report(progressValue);
					}
					else
					{
						UploadSessionCursor cursor = new UploadSessionCursor(sessionId, Convert.ToUInt64(uploaded));

						if (idx == files.Count - 1)
						{
							await dbx.Files.UploadSessionFinishAsync(cursor, new CommitInfo("/" + fileName), null, stream);
							progressValue.Percent = 100;
							progress.Report(progressValue);
						}
						else
						{
							uint tmpLength = (uint)stream.Length;
							await dbx.Files.UploadSessionAppendV2Async(new UploadSessionAppendArg(cursor), stream);
							uploaded += tmpLength;

							progressValue.Percent = (short)(Convert.ToDouble(uploaded) / Convert.ToDouble(totalLength) * 100);
							progress.Report(progressValue);
						}
					}

					// Cancellation is seen only after a part completes, and breaking here leaves
					// the session uncommitted.
					if (ct.IsCancellationRequested)
					{
						break;
					}
				}
			}

			foreach (string file in files)
			{
				File.Delete(file);
			}

			ct.ThrowIfCancellationRequested();
		}

		public static async Task<string> DownloadFromDropBox(DropboxClient dbx, string fileName, int chunkSize, IProgress<ProgressIndicationValue> progress, CancellationToken ct)
		{
			byte[] buffer = new byte[chunkSize];
			int bytesRead = 0;

			GetMetadataArg getMetadataArg = new GetMetadataArg(path: "/" + fileName);
			// The size from the metadata is the denominator for progress. If a read brings the
			// total to 250,000 bytes of a 1,000,000-byte file, Percent becomes 25.
			uint totalLength = Convert.ToUInt32((await dbx.Files.GetMetadataAsync(getMetadataArg)).AsFile.Size);
			uint downloaded = 0;

			ct.ThrowIfCancellationRequested();

			IDownloadResponse<FileMetadata> response = await dbx.Files.DownloadAsync("/" + fileName);
			ct.ThrowIfCancellationRequested();

			Stream result = await response.GetContentAsStreamAsync();
			ct.ThrowIfCancellationRequested();

			ProgressIndicationValue progressValue = new ProgressIndicationValue { ProgressStep = ProgressStep.DownloadFromDropBox, Percent = 0 };
			string tmpFileName = Settings.GetTempFileName(".tmp", "");
			using (FileStream fileStream = new FileStream(tmpFileName, FileMode.OpenOrCreate, FileAccess.Write))
			{
				bytesRead = await result.ReadAsync(buffer.AsMemory(0, chunkSize), ct);

				while (bytesRead > 0)
				{
					await fileStream.WriteAsync(buffer.AsMemory(0, bytesRead), ct);

					downloaded += Convert.ToUInt32(bytesRead);
					progressValue.Percent = Convert.ToInt16(Convert.ToDouble(downloaded) / Convert.ToDouble(totalLength) * 100);
					progress.Report(progressValue);

					if (ct.IsCancellationRequested)
					{
						break;
					}

					bytesRead = await result.ReadAsync(buffer.AsMemory(0, chunkSize), ct);
				}
			}

			// A cancelled download deletes the partial temp file before throwing. Otherwise the
			// caller gets the temp path and owns the file.
			if (ct.IsCancellationRequested)
			{
				File.Delete(tmpFileName);
				ct.ThrowIfCancellationRequested();
			}

			return tmpFileName;
		}
	}
}
