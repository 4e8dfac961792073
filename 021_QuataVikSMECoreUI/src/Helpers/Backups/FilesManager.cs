/*
 * Copies backup files to and from the Edge file service in 500,000-byte chunks addressed by
 * offset, and reports progress after each chunk. A download either appends into
 * DestinationFileName or splits into temp files of chunksPerFile chunks each, and returns the
 * local paths. An upload pushes SourceFileName to DestinationFileName. ConfigHelper.PrilaLorLogin
 * chooses between EdgeAdminClient calls keyed by Settings.LoginService.Key and EdgeClient calls
 * using the application and AD B2C tokens.
 */
using QuataVik.Cloud.Client;
using QuataVik.Cloud.Client.Edge;
using QuataVik.SME.Client;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace QuataVik.SME.Core.UI.Helpers.Backups
{
	/// <summary>
	/// Describes one transfer: the progress step to report and the source and destination file
	/// names. A download with copyToTemp overwrites DestinationFileName.
	/// </summary>
	public class UploadDownloadRequest
	{
		public ProgressStep ProgressStep { get; set; }
		public string ServerName { get; set; }
		public string ServiceAddress { get; set; }
		public string SourceFileName { get; set; }
		public string DestinationFileName { get; set; }
	}

	public class FilesManager
	{
		private const int _bufferSize = 500000;

		private readonly IProgress<ProgressIndicationValue> _progressIndicator;

		private readonly UploadDownloadRequest _request;

		/// <summary>
		/// The progress indicator may be null, in which case nothing is reported.
		/// </summary>
		public FilesManager(UploadDownloadRequest request, IProgress<ProgressIndicationValue> progressIndicator = null)
		{
			_progressIndicator = progressIndicator;
			_request = request;
		}

		/// <summary>
		/// If cancellation was requested, every returned file is deleted before the exception is
		/// thrown, so the caller never receives paths from a cancelled download.
		/// </summary>
		public async Task< List<string>> DownloadBackupFileAsync(int chunksPerFile = 1, bool copyToTemp = false, CancellationToken ct = default)
        {
            List<string> results = await DownloadFileCloudAsync(chunksPerFile, copyToTemp, ct);
            if(ct != CancellationToken.None && ct.IsCancellationRequested)
			{
                foreach (string file in results)
                {
                    File.Delete(file);
                }
                ct.ThrowIfCancellationRequested();
            }
            return results;
        }

		private Task<List<string>> DownloadFileCloudAsync(int chunksPerFile, bool copyToTemp,  CancellationToken ct)
        {
			if (ConfigHelper.PrilaLorLogin)
            {
				return DownloadFileCloudForPrilaLorAsync(chunksPerFile, copyToTemp, ct);
			}
			else
			{
				return DownloadFileCloudForUserAsync(chunksPerFile, copyToTemp, ct);
			}
        }

		/// <summary>
		/// The length is read first with its own client and only feeds the progress percentage. The
		/// download itself stops only when a request returns zero bytes or cancellation is seen.
		/// </summary>
		private async Task<List<string>> DownloadFileCloudForUserAsync(int chunksPerFile, bool copyToTemp, CancellationToken ct)
		{
			List<string> results = new List<string>();

			long bytesToRead = 0;
			using (EdgeClient edgeClient = new EdgeClient(Settings.LoginService.EdgeServiceAddress, Settings.GetApplicationToken(), ADHelper.ADB2CToken))
			{
				bytesToRead = edgeClient.GetFileStreamLength(_request.SourceFileName);
			}

			await Task.Run(async () =>
			{
				byte[] buffer = new byte[_bufferSize];
				int bytesRead = 0;
				long offset = 0;

				// The outer loop makes one output file per pass. With copyToTemp, each pass
				// creates a new temp file and stores it in the request and in the results. Without
				// it, every pass appends to the same DestinationFileName, and FileMode.Append
				// keeps any content already there.
				do
				{
					int chunksCount = chunksPerFile;

					if (copyToTemp)
					{
						_request.DestinationFileName = Settings.GetTempFileName(".tmp", "");
						results.Add(_request.DestinationFileName);
					}

					using (FileStream fs = new FileStream(_request.DestinationFileName, FileMode.Append, FileAccess.Write))
					{
						// The inner loop writes up to chunksPerFile chunks. Example: 1,200,000
						// bytes with chunksPerFile 1 and copyToTemp give files of 500,000, 500,000
						// and 200,000 bytes. A fourth pass then gets zero bytes, which leaves an
						// empty fourth temp file in the results.
						do
						{
							// A new client, with the tokens fetched again, is created for every
							// chunk.
							using (EdgeClient edgeClient = new EdgeClient(Settings.LoginService.EdgeServiceAddress, Settings.GetApplicationToken(), ADHelper.ADB2CToken))
							{
								DownloadResponse downloadResponse = edgeClient.Download(new DownloadRequest()
								{
									FileName = _request.SourceFileName,
									Offset = offset,
									BufferLength = _bufferSize
								});
								buffer = downloadResponse.Buffer;
								bytesRead = downloadResponse.BytesRead;
							}

							offset += bytesRead;

							await fs.WriteAsync(buffer.AsMemory(0, bytesRead));

							if (_progressIndicator != null)
							{
								// Percent is offset over total times 100, cut down to a short; for
								// example 700,000 of 1,200,000 gives 58.
								_progressIndicator.Report(new ProgressIndicationValue {  ProgressStep = _request.ProgressStep, UIMode = true, Percent = (short)(offset / Convert.ToDouble(bytesToRead) * 100) });
							}

							chunksCount--;
						}
						while (bytesRead > 0 && chunksCount > 0 && (ct == CancellationToken.None || !ct.IsCancellationRequested));
					}
				}
				while (bytesRead > 0 && (ct == CancellationToken.None || !ct.IsCancellationRequested));

				// Without copyToTemp, the single destination file is the only result.
				if (!copyToTemp)
				{
					results.Add(_request.DestinationFileName);
				}
			}, ct);

			return results;
		}

		private async Task<List<string>> DownloadFileCloudForPrilaLorAsync(int chunksPerFile, bool copyToTemp, CancellationToken ct)
		{
			List<string> results = new List<string>();

			long bytesToRead = 0;
			// One admin client serves the length query and every chunk request, and each call
			// passes Settings.LoginService.Key.
			EdgeAdminClient edgeClient = new EdgeAdminClient(Settings.LoginService.EdgeServiceAddress, ADHelper.PrilaLorB2CToken);
			using (edgeClient)
			{
				bytesToRead = edgeClient.GetFileStreamLength(Settings.LoginService.Key, _request.SourceFileName);

				await Task.Run(async () =>
				{
					byte[] buffer = new byte[_bufferSize];
					int bytesRead = 0;
					long offset = 0;

					do
					{
						int chunksCount = chunksPerFile;

						if (copyToTemp)
						{
							_request.DestinationFileName = Settings.GetTempFileName(".tmp", "");
							results.Add(_request.DestinationFileName);
						}

						using (FileStream fs = new FileStream(_request.DestinationFileName, FileMode.Append, FileAccess.Write))
						{
							do
							{
								DownloadResponse downloadResponse = edgeClient.Download(Settings.LoginService.Key, new DownloadRequest()
								{
									FileName = _request.SourceFileName,
									Offset = offset,
									BufferLength = _bufferSize
								});
								buffer = downloadResponse.Buffer;
								bytesRead = downloadResponse.BytesRead;

								offset += bytesRead;

								await fs.WriteAsync(buffer.AsMemory(0, bytesRead));

								if (_progressIndicator != null)
								{
									_progressIndicator.Report(new ProgressIndicationValue { ProgressStep = _request.ProgressStep, UIMode = true, Percent = (short)(offset / Convert.ToDouble(bytesToRead) * 100) });
								}

								chunksCount--;
							}
							while (bytesRead > 0 && chunksCount > 0 && (ct == CancellationToken.None || !ct.IsCancellationRequested));
						}
					}
					while (bytesRead > 0 && (ct == CancellationToken.None || !ct.IsCancellationRequested));

					if (!copyToTemp)
					{
						results.Add(_request.DestinationFileName);
					}
				}, ct);
			}

			return results;
		}

		public async Task UploadBackupFileAsync(CancellationToken ct = default)
		{
				await UploadFileCloudAsync(ct);
		}

		private async Task UploadFileCloudAsync(CancellationToken ct)
		{
			await Task.Run(async () =>
			{
				using (FileStream fsSource = new FileStream(_request.SourceFileName, FileMode.Open, FileAccess.Read))
				{
					byte[] buffer = new byte[_bufferSize];
					long bytesToRead = fsSource.Length;
					int bytesRead = 0;
					long offset = 0;

					// The do-while sends a chunk before it tests bytesRead, so after the data the
					// service also gets one request with BytesLength 0. For example, 1,200,000
					// bytes go as 500,000 at offset 0, 500,000 at 500,000, 200,000 at 1,000,000,
					// then 0 at 1,200,000.
					do
					{
						bytesRead = await fsSource.ReadAsync(buffer.AsMemory(0, _bufferSize));

						if (ConfigHelper.PrilaLorLogin)
						{
							using (EdgeAdminClient edgeClient = new EdgeAdminClient(Settings.LoginService.EdgeServiceAddress, ADHelper.PrilaLorB2CToken))
							{
								// The whole buffer is passed each time, and BytesLength says how
								// much of it is valid, which matters for the last, partial chunk.
								edgeClient.Upload(Settings.LoginService.Key, new UploadRequest()
								{
									FileName = _request.DestinationFileName,
									Offset = offset,
									Buffer = buffer,
									BytesLength = bytesRead
								});
							}
						}
						else
						{
							using (EdgeClient edgeClient = new EdgeClient(Settings.LoginService.EdgeServiceAddress, Settings.GetApplicationToken(), ADHelper.ADB2CToken))
							{
								edgeClient.Upload(new UploadRequest()
								{
									FileName = _request.DestinationFileName,
									Offset = offset,
									Buffer = buffer,
									BytesLength = bytesRead
								});
							}
						}

						offset += bytesRead;

						if (_progressIndicator != null)
						{
							_progressIndicator.Report(new ProgressIndicationValue { ProgressStep = _request.ProgressStep, UIMode = true, Percent = (short)(offset / Convert.ToDouble(bytesToRead) * 100) });
						}
					}
					while (bytesRead > 0 && (ct == CancellationToken.None || !ct.IsCancellationRequested));
				}
			}, ct);

			// On cancellation, both the local source file and the partly uploaded destination on
			// the service are deleted before the exception is thrown.
			if (ct != CancellationToken.None && ct.IsCancellationRequested)
			{
				File.Delete(_request.SourceFileName);
				if (ct.IsCancellationRequested)
				{
					if (ConfigHelper.PrilaLorLogin)
					{
						using (EdgeAdminClient edgeClient = new EdgeAdminClient(Settings.LoginService.EdgeServiceAddress, ADHelper.PrilaLorB2CToken))
						{
							edgeClient.DeleteFile(Settings.LoginService.Key, _request.DestinationFileName);
						}
					}
					else
					{
						using (EdgeClient edgeClient = new EdgeClient(Settings.LoginService.EdgeServiceAddress, Settings.GetApplicationToken(), ADHelper.ADB2CToken))
						{
							edgeClient.DeleteFile( _request.DestinationFileName);
						}
					}
					ct.ThrowIfCancellationRequested();
				}
			}
		}
	}
}
