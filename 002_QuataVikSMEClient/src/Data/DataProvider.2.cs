/*
 * Client-side access to named server data providers: every request is a POST through ApiClient to
 * an /api/Data route built from Name, with parameters, settings, keys and columns wrapped in
 * DataProviderArgs. Rows come back in one of several ways: fetched directly after a schema call,
 * as an untyped DataTable, written into SQLite on the server with only a Guid returned, or through
 * a background job that is enqueued, polled for progress, read as JSON and then filled in by
 * further binary parts keyed by FetchID. State shared between calls lives in the Schema, JobId and
 * Settings properties and in the binary reader that Parse leaves on the result for ParsePart. Each
 * async method has a blocking counterpart built on AsyncHelper.RunSync that passes no cancellation
 * token.
 */
using System.Data;
using QuataVik.SME.Client.Job;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Data;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Models.Job;
using Microsoft.Extensions.Logging;
using System.Text;
using System.Text.Json;

namespace QuataVik.SME.Client.Data;

/// <summary>
/// Base class for typed providers: R is created with new() for every decoded row and given a
/// RowSchema, and P is replaced by an empty instance where a method null-coalesces it.
/// </summary>
public abstract class DataProvider<R, P>
    where R : ExtendableRow, new()
    where P : class, new()
{
    /// <summary>
    /// Used as the route segment in /api/Data/{Name} and in logged error messages.
    /// </summary>
    public abstract string Name { get; }

    public ApiClient Client { get; set; }
    /// <summary>
    /// Returned as-is by GetDefaultSettings when set, and its ShowProgress flag decides whether
    /// Parse reads the progress property.
    /// </summary>
    public ExecutionSettings Settings { get; set; }

    /// <summary>
    /// Filled lazily by LongExecuteAsync with ??=, so once set it is reused by later long runs
    /// whatever param or columns they pass.
    /// </summary>
    public Schema Schema { get; set; }
    /// <summary>
    /// When non-empty, LongExecuteAsync polls this job instead of enqueueing a new one; the finally
    /// block in LongExecuteAsync resets it to Guid.Empty on every exit.
    /// </summary>
    public Guid JobId { get; set; }

    /// <summary>
    /// The three events are raised only on the handleEvents path of LongExecuteAsync and
    /// ProcessLoadData, and that path clears all three after a successful run.
    /// </summary>
    public event PrimaryPhaseEventHandler PrimaryPhaseEventHandler;
    public event ProgressEventHandler ProgressEventHandler;
    public event ProcessPhaseEventHandler ProcessPhaseEventHandler;

    /// <summary>
    /// The client may be left null here; methods that call CheckClient throw
    /// InvalidOperationException until Client is assigned.
    /// </summary>
    public DataProvider(ApiClient client = null)
    {
        Client = client;
    }

    public virtual async Task<Schema> GetSchemaAsync(P param, ExecutionSettings settings, HashSet<string> columns = null, CancellationToken cancellationToken = default)
    {
        CheckClient();

        // An empty P is sent instead of null, so the server always receives a parameters object.
        param ??= new P();
        settings ??= GetDefaultSettings();

        var urlBuilder_ = Client.CreateURLBuilder($"/api/Data/{Name}/Schema");

        DataProviderArgs<P> args = new()
        {
            Parameters = param,
            Settings = settings,
            Columns = columns
        };

        var schema = await Client.ExecuteAsync<Schema>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, args);
        return schema;
    }

    public virtual Schema GetSchema()
    {
        // Passes null for both, which GetSchemaAsync turns into an empty P and the default
        // settings.
        return AsyncHelper.RunSync(async () => await GetSchemaAsync(null, null));

    }

    public virtual Schema GetSchema(P param, ExecutionSettings settings, HashSet<string> columns = null)
    {
        return AsyncHelper.RunSync(async () => await GetSchemaAsync(param, settings, columns));
    }

    public virtual async Task<JobEnqueueWithSchemaResponse> GetSchemaAndEnqueueAsync(P param, ExecutionSettings settings, HashSet<string> columns = null, CancellationToken cancellationToken = default)
    {
        CheckClient();

        param ??= new P();
        settings ??= GetDefaultSettings();

        // Returns the schema together with the enqueued job in one round trip.
        var urlBuilder_ = Client.CreateURLBuilder($"/api/Data/{Name}/SchemaAndEnqueue");

        DataProviderArgs<P> args = new()
        {
            Parameters = param,
            Settings = settings,
            Columns = columns
        };

        var schemaAndEnqueue = await Client.ExecuteAsync<JobEnqueueWithSchemaResponse>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, args);
        return schemaAndEnqueue;
    }

    public virtual JobEnqueueWithSchemaResponse GetSchemaAndEnqueue(P param, ExecutionSettings settings, HashSet<string> columns = null)
    {
        return AsyncHelper.RunSync(async () => await GetSchemaAndEnqueueAsync(param, settings, columns));
    }

    /// <summary>
    /// Always runs with GetDefaultSettings() and no keys; any server error message is logged and
    /// rethrown as ApiException.
    /// </summary>
    public async Task<List<R>> GetRowsAsync(P param, bool withoutAccessCheck = false, HashSet<string> columns = null, CancellationToken cancellationToken = default)
    {
        var result = await ExecuteAsync(param, GetDefaultSettings(), null, withoutAccessCheck, columns, cancellationToken);
        if (!String.IsNullOrEmpty(result.ErrorMessage))
        {
            CheckClient();
            Client.Logger.LogError($"DataProvider {Name} {result.ErrorMessage}");

            // Status 200 is passed because the HTTP call itself succeeded and the failure was
            // reported in the response body.
            throw new ApiException(result.ErrorMessage, 200, "", null);
        }

        return result.Rows;
    }

    public List<R> GetRows(P param, bool withoutAccessCheck = false, HashSet<string> columns = null)
    {
        var result = Execute(param, GetDefaultSettings(), null, withoutAccessCheck, columns);
        if (!String.IsNullOrEmpty(result.ErrorMessage))
        {
            CheckClient();
            Client.Logger.LogError($"DataProvider {Name} {result.ErrorMessage}");

            throw new ApiException(result.ErrorMessage, 200, "", null);
        }

        return result.Rows;
    }

    public async Task<DataTable> GetDynamicRowsAsync(P param, CancellationToken cancellationToken = default)
    {
        // ShowColumns is forced on so the result carries the column list that the DataTable is
        // built from; Settings is not consulted here.
        var result = await ExecuteDynamicAsync(param, new ExecutionSettings() { ShowColumns = true }, null, cancellationToken).ConfigureAwait(false);
        if (!String.IsNullOrEmpty(result.ErrorMessage))
        {
            CheckClient();
            Client.Logger.LogError($"DataProvider {Name} {result.ErrorMessage}");

            throw new ApiException(result.ErrorMessage, 200, "", null);
        }

        var table = new DataTable();
        foreach (var col in result.Columns)
        {
            // Column types come from CastToType on each column's declared type, so the values
            // written below must match that CLR type.
            var column = new DataColumn()
            {
                ColumnName = col.Name,
                Caption = col.Caption,
                DataType = col.Type.CastToType()
            };
            table.Columns.Add(column);
        }

        foreach (var row in result.Rows)
        {
            var dataRow = table.NewRow();
            // Each row is turned back into a string and read per column by DynamicRowReader, keyed
            // by column name.
            var readerRow = new DynamicRowReader(row.ToString());
            foreach (var col in result.Columns)
            {
                dataRow[col.Name] = readerRow.GetDataFromReaderByType(col);
            }

            table.Rows.Add(dataRow);
        }

        return table;
    }

    public virtual async Task<DataProviderResult<R>> ExecuteAsync(P param, ExecutionSettings settings, List<object> keys = null, 
        bool withoutAccessCheck = false, HashSet<string> columns = null, CancellationToken cancellationToken = default)
    {
        CheckClient();

        settings ??= GetDefaultSettings();

        // Fetching the schema first makes every ExecuteAsync call two POSTs; the schema is needed
        // only to decide about dynamic columns below.
        var schema = await GetSchemaAsync(param, settings, columns, cancellationToken);

        var urlBuilder_ = Client.CreateURLBuilder($"/api/Data/{Name}");

        DataProviderArgs<P> args = new()
        {
            Parameters = param,
            Settings = settings,
            Keys = keys,
            WithoutAccessCheck = withoutAccessCheck,
            Columns = columns
        };

        var result = await Client.ExecuteAsync<DataProviderResult<R>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, args);
        // Throws before any schema is attached when the server reported an error.
        CheckResult(result);

        // A RowSchema is attached only when at least one column has SourceType Dynamic; otherwise
        // rows keep whatever Schema deserialization gave them.
        if (schema.Columns.Where(p => p.SourceType == ColumnSourceType.Dynamic).ToList().Count() > 0)
        {
            // One RowSchema instance is shared by all rows, built from R, the full schema column
            // list and the requested column subset.
            var rowSchema = new ExtendableRow.RowSchema(typeof(R), schema.Columns.ToList(), columns);
            foreach (var row in result.Rows)
            {
                row.Schema = rowSchema;
            }
        }
        return result;
    }

    public virtual DataProviderResult<R> Execute(P param, ExecutionSettings settings, List<object> keys = null,
        bool withoutAccessCheck = false, HashSet<string> columns = null)
    {
        // Blocks the caller until the async call finishes and cannot be cancelled.
        return AsyncHelper.RunSync(async () => await ExecuteAsync(param, settings, keys, withoutAccessCheck, columns));
    }

    /// <summary>
    /// Rows are not returned to the client; the server answers with a Guid for the SQLite result.
    /// </summary>
    public async Task<Guid> ExecuteInSQLiteAsync(P param, ExecutionSettings settings,
        List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null, CancellationToken cancellationToken = default)
    {
        CheckClient();

        settings ??= GetDefaultSettings();

        var urlBuilder_ = Client.CreateURLBuilder($"/api/Data/{Name}/SQLite");

        DataProviderArgs<P> args = new()
        {
            Parameters = param,
            Settings = settings,
            Keys = keys,
            WithoutAccessCheck = withoutAccessCheck,
            Columns = columns
        };

        var sqlite = await Client.ExecuteAsync<Guid>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, args);
        return sqlite;
    }

    public Guid ExecuteInSQLite(P param, ExecutionSettings settings,
        List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
    {
        return AsyncHelper.RunSync(async () => await ExecuteInSQLiteAsync(param, settings, keys, withoutAccessCheck, columns));
    }

    /// <summary>
    /// Not an async method, so a missing Client throws from CheckClient before any Task is
    /// returned; no schema is requested and the result is untyped.
    /// </summary>
    public Task<DataProviderResult> ExecuteDynamicAsync(P param, ExecutionSettings settings, HashSet<string> columns = null, CancellationToken cancellationToken = default)
    {
        CheckClient();

        settings ??= GetDefaultSettings();

        var urlBuilder_ = Client.CreateURLBuilder($"/api/Data/{Name}");

        DataProviderArgs<P> args = new()
        {
            Parameters = param,
            Settings = settings,
            Columns = columns
        };

        var result = Client.ExecuteAsync<DataProviderResult>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, args);
        return result;
    }

    /// <summary>
    /// Runs the query as a server job: ensure Schema and a JobId, poll progress until Finished or
    /// Failed, read the first JSON result, pull any remaining binary parts, then check for errors.
    /// With handleEvents the phases, progress and load-data steps are reported through the events
    /// along the way.
    /// </summary>
    public async Task<DataProviderResult<R>> LongExecuteAsync(P param, ExecutionSettings settings, List<object> keys = null, bool handleEvents = false,
        HashSet<string> columns = null, CancellationToken cancellationToken = default)
    {
        try
        {
            // Passed by ref to ProgressHelper on every poll so the delay can depend on how many
            // polls have already run.
            int iteration = 1;
            CheckClient();
                      
            Schema ??= await GetSchemaAsync(param, settings, columns, cancellationToken);

            // Written into the caller's settings object, so that object is changed; the binary row
            // format is what Parse and ParsePart decode.
            settings.UseRowsBinarySerializer = true;

            string loadData = null;
            if (handleEvents)
            {
                // The client-side load step is appended after the server's phases so handlers see
                // it as the last phase.
                loadData = Common.Resources.LoadData;
                var executionPhases = Schema.ExecutionPhases.ToList();
                executionPhases.Add(new ExecutionPhase() { Name = loadData });
                PrimaryPhaseEventHandler?.Invoke(this, new PrimaryPhaseEventArgs() { Phases = executionPhases });
            }
                        
            if (JobId == Guid.Empty)
            {
                // Only reached when no job id was set beforehand; the returned id is then used for
                // polling and fetching.
                var jobEnqueueResponse = await EnqueueAsync(param, settings, keys, columns, cancellationToken);
                JobId = jobEnqueueResponse.Id;
            }

            JobProgressRequest progressRequest = new() { Id = JobId };

            var state = JobState.New;

            DataProviderResult<R> result;
            ExtendableRow.RowSchema rowSchema;

            if (handleEvents)
            {
                // The Cancel callback sends a stop request for this job with the chosen
                // suppressPostProcessing flag, calling the blocking Stop from inside the event.
                JobStopRequest jobStopRequest = new() { Id = JobId };
                DataProviderProgressEventArgs progressEventArgs = new()
                {
                    Cancel = (suppressPostProcessing) =>
                    {
                        jobStopRequest.SuppressPostProcessing = suppressPostProcessing;
                        Stop(jobStopRequest);
                    }
                };
                DPProgress progress = null;
                do
                {
                    // The delay comes before every poll, including the first; cancelling the token
                    // throws out of the delay and the finally block still clears JobId.
                    await Task.Delay(ProgressHelper.GetDelayTimeForProgress(ref iteration), cancellationToken);
                    progress = await GetProgressAsync(progressRequest, cancellationToken);
                    progressEventArgs.Progress = progress;
                    ProgressEventHandler?.Invoke(this, progressEventArgs);
                    // A null progress keeps the previous state, and the loop exits on Failed as
                    // well as Finished, so a failed job still goes on to fetch its result and
                    // fails later in CheckResult.
                    if (progress != null)
                        state = progress.State;

                } while (state != JobState.Finished && state != JobState.Failed);

                // StartDate is taken after polling ends, so the load phase measures only result
                // download and parsing.
                var loadDataEventArgs = new ProcessPhaseEventArgs() { Phase = new DPProgressPhase { Name = loadData, StartDate = DateTime.Now } };

                rowSchema = new ExtendableRow.RowSchema(typeof(R), Schema.Columns, columns);
                // Delete asks the server to drop the stored result as it is returned; disposing
                // the document is fine because GetBytesFromBase64 copies rowsdata into a new array
                // that the kept reader uses.
                using (var resultContent = await GetResultAsync(new JobResultRequest() { Id = JobId, Delete = true }, cancellationToken))
                {
                    result = Parse(resultContent, rowSchema);
                    loadDataEventArgs.Phase.Row = result.Rows.Count;
                    // Total falls back to the rows already read when the server gives no
                    // TotalRows, for example TotalRows 0 with 500 rows in the first payload gives
                    // Total 500.
                    loadDataEventArgs.Phase.Total = result.TotalRows > 0 ? result.TotalRows : result.Rows.Count;
                    ProcessPhaseEventHandler?.Invoke(this, loadDataEventArgs);
                }

                // Pulls the remaining parts and keeps updating Phase.Row through the same event
                // args.
                await ProcessLoadData(result, cancellationToken, rowSchema, loadDataEventArgs);

                loadDataEventArgs.Phase.EndDate = DateTime.Now;
                loadDataEventArgs.Phase.Row = result.Rows.Count;
                ProcessPhaseEventHandler?.Invoke(this, loadDataEventArgs);
                // The final load-phase event is raised before CheckResult, so handlers see the end
                // of loading even when an error is then thrown.
                CheckResult(result);

                // Handlers are removed after a run that reaches this point, so subscribers must
                // attach again before the next call.
                ProcessPhaseEventHandler = null;
                PrimaryPhaseEventHandler = null;
                ProgressEventHandler = null;
                JobId = Guid.Empty;

                return result;
            }

            // Same polling as above without progress events.
            do
            {
                await Task.Delay(ProgressHelper.GetDelayTimeForProgress(ref iteration), cancellationToken);
                var progress = await GetProgressAsync(progressRequest, cancellationToken);
                if (progress != null)
                    state = progress.State;
            } while (state != JobState.Finished && state != JobState.Failed);

            rowSchema = new ExtendableRow.RowSchema(typeof(R), Schema.Columns, columns);
            using (var resultContent = await GetResultAsync(new JobResultRequest() { Id = JobId, Delete = true }, cancellationToken))
            {
                result = Parse(resultContent, rowSchema);
            }

            await ProcessLoadData(result, cancellationToken, rowSchema);
            CheckResult(result);
            JobId = Guid.Empty;

            return result;
        }
        catch
        {
            throw;
        }
        finally
        {
            // Runs on success, exception and cancellation alike, so the next call enqueues a fresh
            // job unless JobId is set again.
            JobId = Guid.Empty;
        }
    }

    public DataProviderResult<R> LongExecute(P param, ExecutionSettings settings, List<object> keys = null, bool handleEvents = false,
        HashSet<string> columns = null)
    {
        return AsyncHelper.RunSync(async () => await LongExecuteAsync(param, settings, keys, handleEvents, columns));
    }

    public Task<JobEnqueueResponse> EnqueueAsync(P param, ExecutionSettings settings, List<object> keys = null,
        HashSet<string> columns = null, CancellationToken cancellationToken = default)
    {
        CheckClient();

        settings ??= GetDefaultSettings();

        var urlBuilder_ = Client.CreateURLBuilder($"/api/Data/{Name}/Enqueue");

        DataProviderArgs<P> args = new()
        {
            Parameters = param,
            Settings = settings,
            Keys = keys,
            Columns = columns
        };

        var response = Client.ExecuteAsync<JobEnqueueResponse>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, args);
        return response;
    }

    public JobEnqueueResponse Enqueue(P param, ExecutionSettings settings, List<object> keys = null,
        HashSet<string> columns = null)
    {
        return AsyncHelper.RunSync(async () => await EnqueueAsync(param, settings, keys, columns));
    }

    /// <summary>
    /// Returns a JsonDocument that the caller must dispose; LongExecuteAsync passes it to Parse.
    /// </summary>
    public Task<JsonDocument> GetResultAsync(JobResultRequest jobResultRequest, CancellationToken cancellationToken = default, TimeSpan? timeout = null)
    {
        var urlBuilder_ = Client.CreateURLBuilder($"/api/Data/Result");

        var result = Client.ExecuteAsync<JsonDocument>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, jobResultRequest);
        return result;
    }

    public JsonDocument GetResult(JobResultRequest jobResultRequest, TimeSpan? timeout = null)
    {
        return AsyncHelper.RunSync(async () => await GetResultAsync(jobResultRequest, timeout: timeout));
    }

    /// <summary>
    /// Raw bytes of the next binary part for a FetchID, consumed by ParsePart through
    /// ProcessLoadData.
    /// </summary>
    public Task<byte[]> GetNextPartBinaryAsync(DPResultPartRequest dpResultPartRequest, CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = Client.CreateURLBuilder($"/api/Data/NextPartBinary");

        var result = Client.GetBytesAsync(HttpMethod.Post, urlBuilder_.ToString(), dpResultPartRequest, cancellationToken: cancellationToken);
        return result;

    }

    public byte[] GetNextPartBinary(DPResultPartRequest dsResultPartRequest)
    {
        return AsyncHelper.RunSync(async () => await GetNextPartBinaryAsync(dsResultPartRequest));
    }

    /// <summary>
    /// JSON variant of the part request that deserializes straight into a typed part.
    /// </summary>
    public Task<DataProviderResultPart<R>> GetNextPartAsync(DPResultPartRequest dpResultPartRequest, CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = Client.CreateURLBuilder($"/api/Data/NextPart");

        var result = Client.ExecuteAsync<DataProviderResultPart<R>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, dpResultPartRequest);
        return result;

    }

    public DataProviderResultPart<R> GetNextPart(DPResultPartRequest dsResultPartRequest)
    {
        return AsyncHelper.RunSync(async () => await GetNextPartAsync(dsResultPartRequest));
    }

    public Task<DPProgress> GetProgressAsync(JobProgressRequest jobResultRequest, CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = Client.CreateURLBuilder($"/api/Data/Progress");

        var result = Client.ExecuteAsync<DPProgress>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, jobResultRequest);
        return result;
    }

    public DPProgress GetProgress(JobProgressRequest jobResultRequest)
    {
        return AsyncHelper.RunSync(async () => await GetProgressAsync(jobResultRequest));
    }

    /// <summary>
    /// Sends the stop request only; it does not wait for the job to reach a final state.
    /// </summary>
    public Task StopAsync(JobStopRequest jobStopRequest, CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = Client.CreateURLBuilder($"/api/Data/Stop");

        var task = Client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, jobStopRequest);
        return task;
    }

    public void Stop(JobStopRequest jobStopRequest)
    {
        AsyncHelper.RunSync(async () => await StopAsync(jobStopRequest));
    }

    /// <summary>
    /// Reads parts until the row count reaches TotalRows or a part says it is the last one,
    /// appending rows to the same result and using the reader Parse left there.
    /// </summary>
    private async Task ProcessLoadData(DataProviderResult<R> result, CancellationToken cancellationToken,
       ExtendableRow.RowSchema schema, ProcessPhaseEventArgs loadDataEventArgs = null)
    {
        var dataIsReaded = false;

        // TotalRows 0 means every row arrived in the first payload and no parts are requested.
        if (result.TotalRows > 0)
        {
            var canceled = false;
            // For example TotalRows 1000 with 250 rows in the first payload keeps requesting parts
            // until 1000 rows are loaded or a part is flagged last.
            while (result.Rows.Count < result.TotalRows && !dataIsReaded)
            {
                // Cancel carries the flag read in the previous pass, so a cancel raised by a
                // handler reaches the server on the next request.
                var byteArr = await GetNextPartBinaryAsync(new DPResultPartRequest()
                {
                    FetchID = result.FetchID,
                    Cancel = canceled
                }, cancellationToken);
                ParsePart(result, byteArr, schema, out dataIsReaded);
                CheckResult(result);

                if (loadDataEventArgs != null)
                {
                    loadDataEventArgs.Phase.Row = result.Rows.Count;
                    ProcessPhaseEventHandler?.Invoke(this, loadDataEventArgs);

                    // Trace: a handler sets Canceled after part one; part two is requested with
                    // Cancel true, parsed and reported, and the loop then breaks.
                    if (canceled)
                    {
                        break;
                    }
                    // Without event args canceled stays false, so cancellation from handlers
                    // exists only on the handleEvents path.
                    canceled = loadDataEventArgs.Canceled;
                }
            }

            // The reader is dropped once loading ends, so no further parts can be parsed into this
            // result.
            result.Reader = null;
        }
        else
        {
            CheckResult(result);
        }
    }

    /// <summary>
    /// Builds a result from the first JSON payload: error fields, FetchID and TotalRows from named
    /// properties, then the rows from the base64 rowsdata block in the binary format.
    /// </summary>
    private DataProviderResult<R> Parse(JsonDocument doc, ExtendableRow.RowSchema rowSchema)
    {
        DataProviderResult<R> result = new();

        // When ShowProgress is on, the progress property must exist, because GetProperty throws if
        // it is missing.
        if (Settings.ShowProgress)
        {
            var progressElement = doc.RootElement.GetProperty("progress");
            if (progressElement.ValueKind == JsonValueKind.Object)
            {
                result.Progress = JsonSerializer.Deserialize<Progress>(progressElement, Client.Options.Value);
            }
        }

        JsonElement element;
        if (doc.RootElement.TryGetProperty("errorMessage", out element) && element.ValueKind == JsonValueKind.String)
            result.ErrorMessage = element.GetString();

        if (doc.RootElement.TryGetProperty("title", out element) && element.ValueKind == JsonValueKind.String)
            result.ErrorMessageTitle = element.GetString();

        if (doc.RootElement.TryGetProperty("errorrow", out element) && element.ValueKind == JsonValueKind.Object)
            result.ErrorRow = JsonSerializer.Deserialize<R>(element, Client.Options.Value);

        // GetBoolean throws if isRestException is present but not a JSON boolean.
        if (doc.RootElement.TryGetProperty("isRestException", out element))
            result.ErrorIsRestException = element.GetBoolean();

        if (doc.RootElement.TryGetProperty("fetchID", out element))
            result.FetchID = element.GetGuid();

        if (doc.RootElement.TryGetProperty("totalrows", out element))
            result.TotalRows = element.GetInt32();

        // rowsdata is required; GetProperty throws when it is absent.
        element = doc.RootElement.GetProperty("rowsdata");

        var value = element.GetBytesFromBase64();
        if (value == null)
        {
            return result;
        }

        DataProviderRowsBinaryReader reader = new(value, true);
        if (reader.CurrentValueType == EncodedSupportedType.EndOfData)
        {
            return result;
        }

        // The header is name/value pairs: a flag, an integer that is skipped, then the number of
        // rows in this payload.
        reader.Read(); //PropertyName 
        var async = !reader.GetBoolean(); //PropertyValue 
        // ParsePart reads the same slot as its last-part flag, so false here means more parts
        // follow and a FetchID is required, while true means all rows are here and FetchID must be
        // empty.
        if (async && result.FetchID == Guid.Empty || !async && result.FetchID != Guid.Empty)
            throw new InvalidOperationException("Invalid fetch mode.");

        reader.Read(); //PropertyName 
        _ = reader.GetInteger(); //PropertyValue 

        reader.Read(); //PropertyName 
        var count = reader.GetInteger(); //PropertyValue 
        // Moves past the count value onto the first row.
        reader.Read();

        while (reader.CurrentValueType != EncodedSupportedType.EndOfData)
        {
            // Each Load consumes one encoded row; the loop stops at EndOfData.
            R itemRow = new() { Schema = rowSchema };
            itemRow.Load(reader);
            result.Rows.Add(itemRow);
        }

        // The decoded rows must match the announced count, for example a count of 250 needs
        // exactly 250 rows.
        if (count != result.Rows.Count)
            throw new InvalidOperationException("Invalid fetch count.");

        // The reader is kept only when more rows may follow, for ProcessLoadData and ParsePart to
        // continue from.
        if (result.TotalRows > 0)
            result.Reader = reader;

        return result;
    }

    /// <summary>
    /// Feeds a new part into the reader kept on result and appends its rows; isLastPart tells
    /// ProcessLoadData to stop.
    /// </summary>
    private static void ParsePart(DataProviderResult<R> result, byte[] byteArr, ExtendableRow.RowSchema schema, out bool isLastPart)
    {
        var reader = result.Reader;
        reader.NextPart(byteArr);

        // Each part starts with a short version number, and only version 1 is accepted.
        if (reader.GetShort() != 1)
            throw new InvalidOperationException("Invalid binary serialization version.");

        reader.Read(); //PropertyName 
        isLastPart = reader.GetBoolean(); //PropertyValue 

        reader.Read(); //PropertyName 
        _ = reader.GetInteger(); //PropertyValue 

        reader.Read(); //PropertyName 
        var count = reader.GetInteger(); //PropertyValue 
        reader.Read();

        // Rows already loaded are counted first so the check below covers only this part, for
        // example 250 existing plus a count of 250 must give 500.
        var rowsNumber = result.Rows.Count;
        while (reader.CurrentValueType != EncodedSupportedType.EndOfData)
        {
            R itemRow = new() { Schema = schema };
            itemRow.Load(reader);
            result.Rows.Add(itemRow);
        }

        if ((count + rowsNumber) != result.Rows.Count)
            throw new InvalidOperationException("Invalid fetch count.");
    }
    /// <summary>
    /// Does nothing when ErrorMessage is null or empty; otherwise throws ApiException carrying the
    /// error details, title and REST flag from the result.
    /// </summary>
    public void CheckResult(DataProviderResult<R> result)
    {
        if (!string.IsNullOrEmpty(result.ErrorMessage))
        {
            var invalidOperationException = new InvalidOperationException(result.ErrorMessage);
            invalidOperationException.Data.Add("ErrorRow", result.ErrorRow);
            throw new ApiException(result.ErrorMessage)
            {
                ErrorDetails = result.ErrorDetails,
                IsRestException = result.ErrorIsRestException,
                Title = result.ErrorMessageTitle
            };
        }
    }

    /// <summary>
    /// Returns the Settings object itself rather than a copy when it is set, so changes made to it
    /// stay visible to later calls.
    /// </summary>
    private ExecutionSettings GetDefaultSettings()
    {
        if (Settings != null)
        {
            return Settings;
        }

        return new ExecutionSettings
        {
            ShowColumns = false,
            ShowProgress = false,
            UseRowsBinarySerializer = false
        };
    }

    /// <summary>
    /// Guards methods that dereference Client before building a request.
    /// </summary>
    private void CheckClient()
    {
        if (Client == null)
        {
            throw new InvalidOperationException("API client not initialized.");
        }
    }
}
