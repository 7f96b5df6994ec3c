/*
 * Gathers dated connector log files from the configured log directory, zips them into a temporary
 * file and uploads the archive through a ConnectorClient. The public UploadLogs keeps one request
 * per user id in a concurrent dictionary, so it skips a user whose earlier upload is still being
 * held. For each accepted request it starts the private async upload and moves on without awaiting
 * it. That upload puts the date range in order, picks the matching files, zips and uploads them,
 * then deletes the zip and releases the user id after a delay.
 */
using ELRETRA.DeviceConnector.Core.Client;
using NodaTime;
using NodaTime.Text;
using System.Collections.Concurrent;
using System.IO.Compression;

namespace ELRETRA.DeviceConnector.Core.Logs
{
    public class LogsUploader
    {
        private const string LOG_FULL_FILENAME_TEMPLATE = "telrozo-link-connector-{0}.log";
        private const string ZIP_FILENAME_TEMPLATE = "{0}-connector-logs-{1}{2}.zip";

        private readonly string _logsDirectory;
        private readonly LocalDatePattern _formattedDatePattern = LocalDatePattern.CreateWithInvariantCulture("yyyyMMdd");
        /// <summary>
        /// Requests being handled, keyed by user id; an entry blocks further requests for that user
        /// until the upload's finally block removes it.
        /// </summary>
        private readonly ConcurrentDictionary<int, ConnectorLogsRequest> _requests = new();

        public LogsUploader(ILogDirectorySource logDirectorySource)
        {
            _logsDirectory = logDirectorySource.GetLogDirectory();
        }

        public void UploadLogs(ConnectorClient client, ICollection<ConnectorLogsRequest> requests)
        {
            // Where is lazy, so TryAdd runs as the loop enumerates; among duplicate user ids only
            // the first is added and uploaded, and later ones are skipped.
            var newRequests = requests.Where(request => _requests.TryAdd(request.UserId, request));
            foreach (var request in newRequests)
            {
                UploadLogs(client, request.ConnectorName, request.UserId, request.DateFrom, request.DateTo);
            }
        }

        private async Task UploadLogs(ConnectorClient client, string connectorName, int userId, LocalDate dateFrom, LocalDate? dateTo)
        {
            string? zipFilePath = null;
            try
            {
                (dateFrom, dateTo) = FixDateRange(dateFrom, dateTo);
                var filePaths = GetLogsPathsFromDateRange(dateFrom, dateTo);
                zipFilePath = await ZipFiles(filePaths);
                using var fileStream = File.OpenRead(zipFilePath);
                var fileParameter = new FileParameter(fileStream, GenerateFileName(connectorName, dateFrom, dateTo), "application/zip");
                await client.UploadLogsAsync(fileParameter, connectorName, userId.ToString());
            }
            finally
            {
                if (zipFilePath is not null)
                {
                    File.Delete(zipFilePath);
                }
                // The user id stays held for ten seconds after the upload ends or throws, so a
                // repeat request in that window is dropped.
                await Task.Delay(10 * 1000);
                _requests.TryRemove(userId, out _);
            }
        }

        /// <summary>
        /// Swaps reversed bounds and turns a one-day range into a single date: 20240105 to 20240103
        /// becomes 20240103 to 20240105, and 20240103 to 20240103 becomes 20240103 with no end
        /// date.
        /// </summary>
        private (LocalDate DateFrom, LocalDate? DateTo) FixDateRange(LocalDate dateFrom, LocalDate? dateTo)
        {
            if (dateTo is not null)
            {
                if (dateFrom > dateTo)
                {
                    return (dateTo.Value, dateFrom);
                }
                else if (dateFrom == dateTo)
                {
                    return (dateFrom, null);
                }
            }
            return (dateFrom, dateTo);
        }

        private string[] GetLogsPathsFromDateRange(LocalDate dateFrom, LocalDate? dateTo)
        {
            if (dateTo is not null)
            {
                // With an end date, any file in the directory is taken whose name ends in a
                // parseable yyyyMMdd date within the inclusive range, whatever its prefix.
                return Directory.GetFiles(_logsDirectory)
                    .Select(filePath => new
                    {
                        FilePath = filePath,
                        Date = GetDateFromPath(filePath)
                    })
                    .Where(f => f.Date is not null &&
                        dateFrom <= f.Date &&
                        f.Date <= dateTo)
                    .Select(f => f.FilePath)
                    .ToArray();
            }
            else
            {
                // Without an end date only the one file named from the template for that day is
                // taken, or none if it does not exist.
                var dateString = GetFormattedDateFromLocalDate(dateFrom);
                var fileName = LOG_FULL_FILENAME_TEMPLATE.Replace("{0}", dateString);
                var filePath = Path.Combine(_logsDirectory, fileName);
                return File.Exists(filePath) ? new string[] { filePath } : Array.Empty<string>();
            }
        }

        private string GetFormattedDateFromLocalDate(LocalDate date)
        {
            return _formattedDatePattern.Format(date);
        }

        private LocalDate? GetDateFromPath(string path)
        {
            var fileName = Path.GetFileNameWithoutExtension(path);
            // For "telrozo-link-connector-20240103" the last part after '-' is "20240103"; names
            // whose last part does not parse give null and are left out.
            var potentialFormattedDate = fileName.Split('-').Last();
            var parsedDate = _formattedDatePattern.Parse(potentialFormattedDate);
            if (!parsedDate.Success)
            {
                return null;
            }
            return parsedDate.Value;
        }

        private async Task<string> ZipFiles(string[] filePaths)
        {
            var zipFilePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The archive is disposed when the method ends, which writes it out before the caller
            // opens the returned path.
            using var zip = ZipFile.Open(zipFilePath, ZipArchiveMode.Create);
            foreach (var filePath in filePaths)
            {
                var fileName = Path.GetFileName(filePath);
                var entry = zip.CreateEntry(fileName);
                // FileShare.ReadWrite lets a log file that another writer still holds open be
                // read.
                using var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                using var entryStream = entry.Open();
                await fileStream.CopyToAsync(entryStream);
            }
            return zipFilePath;
        }

        /// <summary>
        /// Connector "A" with 20240103 to 20240105 gives "A-connector-logs-20240103-20240105.zip";
        /// with no end date it gives "A-connector-logs-20240103.zip".
        /// </summary>
        private string GenerateFileName(string connectorName, LocalDate dateFrom, LocalDate? dateTo)
            => ZIP_FILENAME_TEMPLATE
                .Replace("{0}", connectorName)
                .Replace("{1}", GetFormattedDateFromLocalDate(dateFrom))
                .Replace("{2}", dateTo is not null ? $"-{GetFormattedDateFromLocalDate(dateTo.Value)}" : "");

    }
}
