/*
 * Keeps trade documents in a local SQLite store: the DOCUMENTS table holds searchable columns plus
 * the whole document serialized to JSON in fJSON, and DOCUMENTSLOG holds a history of stores.
 * Store and AutoStore take the column values from the concrete document type. Each then updates
 * the row if the ISN already exists, or inserts it with a per-date order number. Store also wraps
 * this in a transaction and adds a log row; AutoStore does neither. The Load methods read fJSON
 * back with the same serializer options used to write it. The other members query ISNs, purge
 * auto-saved or aged rows, or hand a stored document to the general document service. ISNs are
 * written as strings in "D" format, and the list queries parse them back with that same format.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text.Json;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Client.JsonSerialization;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.UI.Helpers;
using DocumentStateSE = QuataVik.SME.Common.SmartEnums.DocumentStateSE;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.UI.Services;

/// <summary>
/// Предоставляет набор методов для работы с хранилищем документов на локальной базе данных.
/// </summary>
public class LocalDBDocumentService : ILocalDBDocumentService
{
  /// <summary>
  /// Shared by serialization in AddDocument/EditDocument and deserialization in the Load methods,
  /// so stored JSON is read back with the same type resolver it was written with.
  /// </summary>
  private readonly JsonSerializerOptions _options;

  /// <summary>
  /// Конструктор класса.
  /// </summary>
  public LocalDBDocumentService()
  {
    // The options come from the factory, and the trade document type resolver is then set on that
    // instance for all later JSON work in this class.
    _options = JsonSerializerFactory.CloneJsonOptions();
    _options.TypeInfoResolver = new TradeDocumentTypeResolver();
  }

  /// <inheritdoc/>
  public bool IsSupported(Document document)
  {
    // Accepts exactly three POType codes; Store and AutoStore throw NotSupportedException for any
    // other, so callers can check here first.
    return document.POType == ((short)DocumentTypeSE.MTBill) || document.POType == ((short)DocumentTypeSE.MTBillReturn) || document.POType == ((short)DocumentTypeSE.MTReturnFromCustomer);
  }

  /// <inheritdoc/>
  public void Store(Document document, StoreRequest storeRequest, bool storedInDb, LocalDBDocumentSyncStateSE syncState)
  {
    // Column values for DOCUMENTS; each supported branch below assigns all of them before the
    // shared insert/update code runs.
    string currCode;
    decimal summ;
    int partnerID;
    int emplID;
    string cashDesk;
    string ecrCheckNum;
    string cashierShiftNumber;
    int ownerID;
    int docOrderNum;

    // Store picks the branch by the numeric POType, not by the runtime type of the object, unlike
    // AutoStore.
    if (document.POType == ((short)DocumentTypeSE.MTBill))
    {
      // Offline, the passed object is simply cast; online, the document is reloaded by ISN from
      // Settings.DocumentService, and the column values below are read from that loaded instance.
      MTBill mtBill = (Settings.IsOffline ?
        (MTBill)document :
        Settings.DocumentService.Load<MTBill>(document.ISN)!);
      currCode = mtBill.CurrCode;
      // A null Summ is stored as 0 and a null OwnerID as -1.
      summ = mtBill.Summ ?? 0;
      // Partner and employee codes are resolved to cache IDs (-1 when blank or not found) and
      // written back onto the instance, because AutoStore reads PartnerID and EmplID as they stand
      // instead of resolving codes.
      partnerID = GetPartnerIdentifierFromCode(mtBill.PartnerContractGroup.PartnerCode);
      mtBill.PartnerID = partnerID;
    
      emplID = GetEmployeeIdentifierFromCode(mtBill.SalesConsultant);
      mtBill.EmplID = emplID;
    
      cashDesk = mtBill.CashDesk;
      ecrCheckNum = mtBill.ECRCheckNum;
      cashierShiftNumber = mtBill.CashierShiftNumber;
      ownerID = mtBill.OwnerID ?? -1;
    
      // A DocOrderNum of 0 means "not yet numbered"; a number is only generated when the row is
      // inserted, never on update.
      docOrderNum = mtBill.DocOrderNum;
    }
    else if (document.POType == ((short)DocumentTypeSE.MTBillReturn))
    {
      MTBillReturn mtBillReturn = (Settings.IsOffline ?
        (MTBillReturn)document :
        Settings.DocumentService.Load<MTBillReturn>(document.ISN)!);
      currCode = mtBillReturn.CurrCode;
      summ = mtBillReturn.Summ ?? 0;
      partnerID = GetPartnerIdentifierFromCode(mtBillReturn.PartnerContractGroup.PartnerCode);
      mtBillReturn.PartnerID = partnerID;
    
      emplID = GetEmployeeIdentifierFromCode(mtBillReturn.SalesConsultant);
      mtBillReturn.EmplID = emplID;
    
      cashDesk = mtBillReturn.CashDesk;
      ecrCheckNum = mtBillReturn.ECRCheckNum;
      cashierShiftNumber = mtBillReturn.CashierShiftNumber;
      ownerID = mtBillReturn.OwnerID ?? -1;
    
      docOrderNum = mtBillReturn.DocOrderNum;
    }
    else if (document.POType == ((short)DocumentTypeSE.MTReturnFromCustomer))
    {
      MTReturnFromCustomer mtReturnFromCustomer = (Settings.IsOffline ?
        (MTReturnFromCustomer)document :
        Settings.DocumentService.Load<MTReturnFromCustomer>(document.ISN)!);
      currCode = mtReturnFromCustomer.CurrCode;
      summ = mtReturnFromCustomer.Summ ?? 0;
      partnerID = GetPartnerIdentifierFromCode(mtReturnFromCustomer.PartnerContractGroup.PartnerCode);
      mtReturnFromCustomer.PartnerID = partnerID;
    
      emplID = GetEmployeeIdentifierFromCode(mtReturnFromCustomer.SalesConsultant);
      mtReturnFromCustomer.EmplID = emplID;
    
      cashDesk = mtReturnFromCustomer.CashDesk;
      ecrCheckNum = mtReturnFromCustomer.ECRCheckNum;
      cashierShiftNumber = mtReturnFromCustomer.CashierShiftNumber;
      ownerID = mtReturnFromCustomer.OwnerID ?? -1;
    
      docOrderNum = mtReturnFromCustomer.DocOrderNum;
    }
    else
    {
      throw new NotSupportedException();
    }

    // The requested state is put on the document before it is serialized, so fJSON and fDOCSTATE
    // carry the same state.
    document.State = storeRequest.State;
    // Only the key of the first ParentDocs entry becomes fBASEISN; a null or empty ParentDocs
    // gives null, which is written as DBNull.
    Guid? baseDoc = document.ParentDocs?.Count > 0 ?
      document.ParentDocs.First().Key :
      null;

    ILocalDB localDB = Settings.LocalDB;

    // One transaction covers the existence check, the insert or update and the log row; if any
    // step throws, Commit is skipped and disposing the transaction rolls the work back.
    SQLiteTransaction transaction = localDB.Connection.BeginTransaction();
    try
    {
      if (ExistsDocument(localDB, document.ISN))
      {
        EditDocument(localDB, document, storeRequest, baseDoc, currCode, summ, partnerID, emplID, cashDesk, cashierShiftNumber, ownerID, ecrCheckNum, syncState);
      }
      else
      {
        // Example: if the largest fORDERNUM already stored for this DocDate is 7, the new document
        // gets 8; the first document of a date gets 1.
        if (docOrderNum == 0)
        {
          docOrderNum = GetNextOrderNumber(localDB, document.DocDate);
        }

        AddDocument(localDB, document, storeRequest, baseDoc, currCode, summ, partnerID, emplID, cashDesk, cashierShiftNumber, ownerID, ecrCheckNum, syncState, docOrderNum);
      }

      // Only in offline mode is the next-document-number counter for this type advanced, after the
      // row is written.
      if (Settings.IsOffline)
      {
        OfflineModeHelper.UpdateOfflineModeNextDocumentNumber(document.POType);
      }

      // The log operation follows the storedInDb argument, not whether the local row existed, so a
      // first local save of a server document can be logged as Edited.
      WriteToLog(localDB, document.ISN, storeRequest.State, storedInDb ?
        DocumentLogOpSE.Edited :
        DocumentLogOpSE.Created, syncState, storeRequest.LogComment);

      transaction.Commit();
    }
    finally
    {
      transaction?.Dispose();
    }
  }
  /// <summary>
  /// Returns the partner cache Id for a code, or -1 when the code is null/blank or the cache has no
  /// such item.
  /// </summary>
  private static int GetPartnerIdentifierFromCode(string partnerCode)
  {
    if (!string.IsNullOrWhiteSpace(partnerCode))
    {
      PartnerCacheRow? partnerRow = TradeSettings.TradeCacheService.Partner.GetItem(partnerCode, false);
      if (partnerRow is not null)
      {
        return partnerRow.Id;
      }
    }

    return -1;
  }

  /// <summary>
  /// Same rule as the partner lookup: employee cache Id, or -1 for a blank code or a cache miss.
  /// </summary>
  private static int GetEmployeeIdentifierFromCode(string employeeCode)
  {
    if (!string.IsNullOrWhiteSpace(employeeCode))
    {
      EmployeeCacheRow? employeeRow = TradeSettings.TradeCacheService.Employee.GetItem(employeeCode, false);
      if (employeeRow is not null)
      {
        return employeeRow.Id;
      }
    }

    return -1;
  }

  /// <inheritdoc/>
  public void AutoStore(Document document, StoreRequest storeRequest, bool storedInDb, LocalDBDocumentSyncStateSE syncState)
  {
    // AutoStore picks fields by runtime type and takes PartnerID/EmplID directly from the
    // document; it does not set document.State, so fJSON keeps the document's own state while
    // fDOCSTATE gets storeRequest.State.
    string currCode;
    decimal summ;
    int partnerID;
    int emplID;
    string cashDesk;
    string ecrCheckNum;
    string cashierShiftNumber;
    int ownerID;
    int docOrderNum;

    if (document is MTBill mtBill)
    {
      currCode = mtBill.CurrCode;
      summ = mtBill.Summ ?? 0;
      partnerID = mtBill.PartnerID;
      emplID = mtBill.EmplID;
      cashDesk = mtBill.CashDesk;
      ecrCheckNum = mtBill.ECRCheckNum;
      cashierShiftNumber = mtBill.CashierShiftNumber;
      ownerID = mtBill.OwnerID ?? -1;

      docOrderNum = mtBill.DocOrderNum;
    }
    else if (document is MTBillReturn mtBillReturn)
    {
      currCode = mtBillReturn.CurrCode;
      summ = mtBillReturn.Summ ?? 0;
      partnerID = mtBillReturn.PartnerID;
      emplID = mtBillReturn.EmplID;
      cashDesk = mtBillReturn.CashDesk;
      ecrCheckNum = mtBillReturn.ECRCheckNum;
      cashierShiftNumber = mtBillReturn.CashierShiftNumber;
      ownerID = mtBillReturn.OwnerID ?? -1;

      docOrderNum = mtBillReturn.DocOrderNum;
    }
    else if (document is MTReturnFromCustomer mtReturnFromCustomer)
    {
      currCode = mtReturnFromCustomer.CurrCode;
      summ = mtReturnFromCustomer.Summ ?? 0;
      partnerID = mtReturnFromCustomer.PartnerID;
      emplID = mtReturnFromCustomer.EmplID;
      cashDesk = mtReturnFromCustomer.CashDesk;
      ecrCheckNum = mtReturnFromCustomer.ECRCheckNum;
      cashierShiftNumber = mtReturnFromCustomer.CashierShiftNumber;
      ownerID = mtReturnFromCustomer.OwnerID ?? -1;

      docOrderNum = mtReturnFromCustomer.DocOrderNum;
    }
    else
    {
      throw new NotSupportedException();
    }


    Guid? baseDoc = document.ParentDocs?.Count > 0 ?
      document.ParentDocs.First().Key :
      null;

    ILocalDB localDB = Settings.LocalDB;
    // No transaction and no log row here: each command runs on its own, so a failure after the
    // existence check leaves whatever earlier commands already wrote.
    if (ExistsDocument(localDB, document.ISN))
    {
      EditDocument(localDB, document, storeRequest, baseDoc, currCode, summ, partnerID, emplID, cashDesk, cashierShiftNumber, ownerID, ecrCheckNum, syncState);
    }
    else
    {
      if (docOrderNum == 0)
      {
        docOrderNum = GetNextOrderNumber(localDB, document.DocDate);
      }

      AddDocument(localDB, document, storeRequest, baseDoc, currCode, summ, partnerID, emplID, cashDesk, cashierShiftNumber, ownerID, ecrCheckNum, syncState, docOrderNum);
      }
  }

  /// <inheritdoc/>
  public void DeleteAutoSavedDocuments()
  {
    using SQLiteCommand command = Settings.LocalDB.CreateCommand();
    // Removes every auto-saved row regardless of date; their DOCUMENTSLOG rows are left in place.
    command.CommandText = @"delete from DOCUMENTS
                            where fSYNCSTATE = @SYNCSTATE";

    command.Parameters.
        Add("@SYNCSTATE",
        DbType.
        Int16).
        Value = (short)LocalDBDocumentSyncStateSE.AutoSaved;

    command.ExecuteNonQuery();
  }

  /// <inheritdoc/>
  public void DeleteOldDocuments()
  {
    using SQLiteCommand command = Settings.LocalDB.CreateCommand();
    // A row is purged only when it is older than the cutoff and is either Sent or a Draft; the
    // enum values are embedded as numeric literals, only the date is a parameter.
    command.CommandText = @$"delete from DOCUMENTS
where fDATE < @DATE
and (fSYNCSTATE = {(short)LocalDBDocumentSyncStateSE.Sent} or fDOCSTATE = {(byte)DocumentStateSE.Draft})";

    // Example: with a keep count of 10, rows dated more than 10 days before today go; a row dated
    // exactly 10 days ago stays, because the comparison is strict.
    command.Parameters.
      Add("@DATE",
      DbType.Date).
      Value = DateTime.Today.AddDays(-Settings.ParametersService.OfflineDocumentsKeepDaysCount());

    command.ExecuteNonQuery();
  }

  /// <inheritdoc/>
  public T? Load<T>(Guid isn)
    where T : Document, new()
  {
    // Returns default (null) when the ISN has no row or fJSON is NULL; otherwise deserializes
    // straight to T.
    string? json = LoadJson(Settings.LocalDB, isn);

    if (json is null)
    {
      return default;
    }

    return JsonSerializer.Deserialize<T>(json, _options);
  }

  /// <inheritdoc/>
  public Document? Load(Guid isn)
  {
    string? json = LoadJson(Settings.LocalDB, isn);

    if (json is null)
    {
      return default;
    }

    return JsonSerializer.Deserialize<Document>(json, _options);
  }

  /// <inheritdoc/>
  public Document? GetLastAutoSavedDocument()
  {
    // Returns the auto-saved document with the latest fCHANGEDATE, or null when there is none.
    string? json = LoadLastAutoSavedDocumentJson(Settings.LocalDB);

    if (json is null)
    {
      return default;
    }

    return JsonSerializer.Deserialize<Document>(json, _options);
  }

  /// <inheritdoc/>
  public void SendToServer(Guid docISN)
  { 
    // The ISN must exist locally and hold a TradeDocument, otherwise the null-forgiving cast
    // fails; the flag asks the server-side store to rebuild transactions.
    TradeDocument tradeDocument = (TradeDocument)Load(docISN)!;
    tradeDocument.IsRegenerateTransactionsRequired = true;

    // The request skips the access check, asks for no document-number offer, and keeps the
    // document's current state, with the offline-import comment for the log.
    StoreRequest storeRequest = new()
    {
      WithoutAccessCheck = true,
      LogComment = QuataVik.SME.Common.Resources.ImportedFromOfflineMode,
      DocNumOfferSource = DocNumOfferSource.None,
      State = tradeDocument.State
    };
    // The offline-operation flag is forced on only around StoreGeneral and restored after it
    // returns; if StoreGeneral throws, the flag is left set to true.
    bool allowOpInOfflineMode = Settings.AllowOpInOfflineMode;
    Settings.AllowOpInOfflineMode = true;
    Settings.DocumentService.StoreGeneral(tradeDocument, storeRequest);
    Settings.AllowOpInOfflineMode = allowOpInOfflineMode;
  }

  /// <inheritdoc/>
  public List<Guid> GetDocISNByECRN(string ecrCheckNumber, DateOnly endDate, short docType)
  {
    using SQLiteCommand command = Settings.LocalDB.CreateCommand();
    List<Guid> docISNList = [];
    Guid docISN = Guid.Empty;
    // The date range is inclusive; together with the parameters below it searches the 30 days up
    // to endDate for documents of one type with the given ECR check number.
    command.CommandText = @"select fISN from DOCUMENTS 
                           where  fDATE between @DATEBEGIN and @DATEEND
                           and    fDOCTYPE = @DOCTYPE
                           and    fECRCHECKNUM=@ECRCHECKNUM";

    command.Parameters.
  Add("@ECRCHECKNUM", DbType.String).
  Value = ecrCheckNumber;

    command.Parameters.
      Add("@DATEBEGIN",
      DbType.Date).
      Value = endDate.ToDateTime().AddDays(-30);

    // Example: for an endDate of day D the window runs from D-30 through D, both ends included.
    command.Parameters.
      Add("@DATEEND",
      DbType.Date).
      Value = endDate.ToDateTime();

    command.Parameters.
      Add("@DOCTYPE",
      DbType.Int16).
      Value = docType;

    using SQLiteDataReader reader = command.ExecuteReader();
    while (reader.Read())
    {
      // Stored ISNs are parsed in the strict "D" format; a value in any other form throws
      // FormatException.
      docISN = Guid.ParseExact(reader.GetString(0), "D");
      docISNList.Add(docISN);
    }
    string docTypeStr = "";
    // The type caption is only used in the error message; an unknown docType leaves it empty.
    if (DocumentTypeSE.TryFromValue(docType, out DocumentTypeSE? docTypeValue))
    {
      docTypeStr = $"{docTypeValue.FullCaption}";
    }

    // Unlike GetDocISNs, no match is an error: a RESTException is thrown instead of returning an
    // empty list.
    return docISNList.Count == 0 ? throw new QuataVik.SME.Common.Exceptions.RESTException(string.Format(QuataVik.SME.Trade.Common.Resources.SaleWithERCRNNotExist, docTypeStr)) : docISNList;
  }

  /// <inheritdoc/>
  public List<Guid> GetDocISNs(DateOnly startDate, DateOnly endDate, LocalDBDocumentSyncStateSE syncState,
    DocumentStateSE docState)
  {
    using var command = Settings.LocalDB.CreateCommand();
    var result = new List<Guid>();

    // Returns ISNs whose date lies in the inclusive range and whose state and sync state both
    // match exactly; an empty list when nothing matches.
    command.CommandText = @"select fISN
                            from DOCUMENTS 
                            where fDATE between @DATEBEGIN and @DATEEND
                              and fDOCSTATE = @DOCSTATE
                              and fSYNCSTATE = @SYNCSTATE";

    command.Parameters.
      Add("@DATEBEGIN", DbType.Date).
      Value = startDate.ToDateTime();

    command.Parameters.
      Add("@DATEEND", DbType.Date).
      Value = endDate.ToDateTime();

    command.Parameters.
      Add("@DOCSTATE", DbType.Byte).
      Value = docState.Value;

    command.Parameters.
      Add("@SYNCSTATE", DbType.Int16).
      Value = syncState.Value;

    using var reader = command.ExecuteReader();
    
    while (reader.Read())
    {
      result.Add(Guid.ParseExact(reader.GetString(0), "D"));
    }

    return result;
  }

  /// <inheritdoc/>
  public void EditFields(Guid isn, List<PropertyWithValue> properties, StoreRequest sr, LocalDBDocumentSyncStateSE syncState)
  {
    // A missing document is silently ignored; otherwise each named property is set by reflection
    // and the document is re-stored.
    Document? document = Load(isn);
    if (document is null)
    {
      return;
    }

    Type type = document.GetType();
    foreach (PropertyWithValue fieldWithValue in properties)
    {
      // A name that is not a public property of the runtime type makes GetProperty return null and
      // the call throw.
      type.GetProperty(fieldWithValue.Name)!.ASSetValue(document, fieldWithValue.Value);
    }

    // storedInDb is true here, so the log row records the change as Edited.
    Store(document, sr, true, syncState);
  }

  private static string? LoadJson(ILocalDB localDB, Guid isn)
  {
    using SQLiteCommand command = localDB.CreateCommand();
    // Returns the raw JSON text; the caller handles null for both a missing row and a NULL column.
    command.CommandText = "select fJSON from DOCUMENTS where fISN = @ISN";

    command.Parameters.
      Add("@ISN",
      DbType.String).
      Value = isn.ToString("D");

    object? value = command.ExecuteScalar();
    if (value is null || value is DBNull)
    {
      return null;
    }

    return value.ToString();
  }

  private static string? LoadLastAutoSavedDocumentJson(ILocalDB localDB)
  {
    using SQLiteCommand command = localDB.CreateCommand();
    // Newest by change time wins; limit 1 returns a single row even when several auto-saved
    // documents exist.
    command.CommandText = @"select fJSON 
                          from DOCUMENTS        
                          where fSYNCSTATE = @SYNCSTATE
                          order by fCHANGEDATE DESC
                          limit 1";
    command.Parameters.Add("@SYNCSTATE", DbType.Int16).Value = LocalDBDocumentSyncStateSE.AutoSaved.Value;

    object? value = command.ExecuteScalar();
    if (value is null || value is DBNull)
    {
      return null;
    }

    return value.ToString();
  }

  /// <summary>
  /// Inserts a full row; fUSERID comes from the current login and fCHANGEDATE from the local clock,
  /// and fJSON is the whole document serialized with the shared options.
  /// </summary>
  private void AddDocument(ILocalDB localDB, Document document, StoreRequest storeRequest, Guid? baseDoc,
      string currCode, decimal summ, int partnerID, int emplID, string cashDesk, string cashierShiftNumber, int ownerID, string ecrCheckNum,
      LocalDBDocumentSyncStateSE syncState, int docOrderNum)
  {
    using SQLiteCommand command = localDB.CreateCommand();
    command.CommandText = @"insert into documents(fISN,fDATE,fORDERNUM,fDOCTYPE,fDOCSTATE,fDOCNUM,fECRCHECKNUM,fCUR,fSUMM,
                                                  fCOMMENT,fBASEISN,fUSERID,fPARTID,fEMPLID,
                                                  fCASHDESK,fSHIFTNUMBER,fCHANGEDATE,fOWNERID,fSYNCSTATE,fJSON)
                                           values(@ISN,@DATE,@ORDERNUM,@DOCTYPE,@DOCSTATE,@DOCNUM,@ECRCHECKNUM,@CUR,@SUMM,
                                                  @COMMENT,@BASEISN,@USERID,@PARTID,@EMPLID,
                                                  @CASHDESK,@SHIFTNUMBER,@CHANGEDATE,@OWNERID,@SYNCSTATE,@JSON);";

    command.Parameters.
      Add("@ISN",
      DbType.String).
      Value = document.ISN.ToString("D");

    command.Parameters.
      Add("@DATE",
      DbType.Date).
      Value = document.DocDate.ToDateTime();

    command.Parameters.
      Add("@ORDERNUM",
      DbType.Int32).
      Value = docOrderNum;

    command.Parameters.
      Add("@DOCTYPE",
      DbType.Int16).
      Value = document.POType;

    command.Parameters.
      Add("@DOCSTATE",
      DbType.Byte).
      Value = storeRequest.State;

    command.Parameters.
      Add("@DOCNUM",
      DbType.String).
      Value = document.DocNum;

    command.Parameters.
      Add("@ECRCHECKNUM", DbType.String).
      Value = ecrCheckNum;

    command.Parameters.
      Add("@CUR",
      DbType.String).
      Value = currCode;

    // The amount goes in as DbType.Currency.
    command.Parameters.
      Add("@SUMM",
      DbType.Currency).
      Value = summ;

    command.Parameters.
      Add("@COMMENT",
      DbType.String).
      Value = document.Comment;

    // Without a base document the column is set to SQL NULL, not to an empty string.
    command.Parameters.
      Add("@BASEISN",
      DbType.String).
      Value = baseDoc.HasValue ?
      baseDoc.Value.ToString("D") :
      DBNull.Value;

    command.Parameters.
      Add("@USERID",
      DbType.Int32).
      Value = Settings.LoginService.UserId;

    command.Parameters.
      Add("@PARTID",
      DbType.Int32).
      Value = partnerID;

    command.Parameters.
      Add("@EMPLID",
      DbType.Int32).
      Value = emplID;

    command.Parameters.
      Add("@CASHDESK", DbType.String).
      Value = cashDesk;

    command.Parameters.
      Add("@SHIFTNUMBER", DbType.String).
      Value = cashierShiftNumber;

    command.Parameters.
      Add("@CHANGEDATE",
      DbType.DateTime).
      Value = DateTime.Now;

    command.Parameters.
      Add("@OWNERID", DbType.Int32).
      Value = ownerID;

    command.Parameters.
      Add("@SYNCSTATE",
      DbType.Int16).
      Value = syncState.Value;

    command.Parameters.
      Add("@JSON",
      DbType.String).
      Value = JsonSerializer.Serialize(document, _options);

    command.ExecuteNonQuery();
  }

  /// <inheritdoc/>
  public void Delete(Guid docISN)
  {
    // Removes the document row and all of its log rows together; if either command throws, the
    // using block disposes the uncommitted transaction and both deletes roll back.
    ILocalDB localDB = Settings.LocalDB;

    using SQLiteTransaction transaction = localDB.Connection.BeginTransaction();

    using SQLiteCommand command = localDB.CreateCommand();
    command.CommandText = @"DELETE FROM DOCUMENTS
                             WHERE fISN = @ISN ";

    command.Parameters.
      Add("@ISN",
      DbType.String).
      Value = docISN.ToString("D");

    command.ExecuteNonQuery();

    DeleteFromLog(localDB, docISN);

    transaction.Commit();

  }

  /// <summary>
  /// Updates every column except fDATE, fORDERNUM, fDOCTYPE and fUSERID, which keep the values
  /// written at insert time; fCHANGEDATE is reset to now.
  /// </summary>
  private void EditDocument(ILocalDB localDB, Document document, StoreRequest storeRequest, Guid? baseDoc,
      string currCode, decimal summ, int partnerID, int emplID, string cashDesk, string cashierShiftNumber, int ownerID, string ecrCheckNum,
      LocalDBDocumentSyncStateSE syncState)
  {
    using SQLiteCommand command = localDB.CreateCommand();

    command.CommandText = @"UPDATE DOCUMENTS
                               SET fDOCSTATE = @DOCSTATE,
                                   fDOCNUM = @DOCNUM,
                                   fECRCHECKNUM = @ECRCHECKNUM,
                                   fCUR = @CUR,
                                   fSUMM = @SUMM,
                                   fCOMMENT = @COMMENT,
                                   fBASEISN = @BASEISN,
                                   fPARTID = @PARTID,
                                   fEMPLID = @EMPLID,
                                   fCASHDESK = @CASHDESK,
                                   fSHIFTNUMBER = @SHIFTNUMBER,
                                   fCHANGEDATE = @CHANGEDATE,
                                   fOWNERID = @OWNERID,
                                   fSYNCSTATE = @SYNCSTATE,
                                   fJSON = @JSON
                             WHERE fISN = @ISN ";

    command.Parameters.
    Add("@ISN", DbType.String).
    Value = document.ISN.ToString("D");

    command.Parameters.
      Add("@DOCSTATE",
      DbType.Byte).
      Value = storeRequest.State;

    command.Parameters.
      Add("@DOCNUM",
      DbType.String).
      Value = document.DocNum;

    command.Parameters.
      Add("@CUR",
      DbType.String).
      Value = currCode;

    command.Parameters.
      Add("@SUMM",
      DbType.Currency).
      Value = summ;
    
    command.Parameters.
      Add("@ECRCHECKNUM", DbType.String).
      Value = ecrCheckNum;

    command.Parameters.
      Add("@COMMENT",
      DbType.String).
      Value = document.Comment;

    command.Parameters.
      Add("@BASEISN",
      DbType.String).
      Value = baseDoc.HasValue ?
      baseDoc.Value.ToString("D") :
      DBNull.Value;

    command.Parameters.
      Add("@PARTID",
      DbType.Int32).
      Value = partnerID;

    command.Parameters.
      Add("@EMPLID",
      DbType.Int32).
      Value = emplID;

    command.Parameters.
      Add("@CASHDESK",
      DbType.String).
      Value = cashDesk;

    command.Parameters.Add("@SHIFTNUMBER", DbType.String).
      Value = cashierShiftNumber;

    command.Parameters.
      Add("@CHANGEDATE",
      DbType.DateTime).
      Value = DateTime.Now;
    
    command.Parameters.
      Add("@OWNERID",
      DbType.Int32).
      Value = ownerID;

    command.Parameters.
      Add("@SYNCSTATE",
      DbType.Int16).
      Value = syncState.Value;

    command.Parameters.
      Add("@JSON",
      DbType.String).
      Value = JsonSerializer.Serialize(document, _options);

    command.ExecuteNonQuery();
  }

  /// <summary>
  /// Appends one history row per Store call, stamped with the current user and local time; a null
  /// comment is stored as an empty string.
  /// </summary>
  private static void WriteToLog(ILocalDB localDB, Guid docISN, byte docState, DocumentLogOpSE op,
                                                LocalDBDocumentSyncStateSE syncState, string comment)
  {
    using SQLiteCommand command = localDB.CreateCommand();
    command.CommandText = @"insert INTO DOCUMENTSLOG(fISN,fDATE, fUSERID, fSTATE, fOP, fCOMMENT,fSYNCSTATE)
                                                  values(@ISN,@DATE, @UserId, @State, @Op, @Comment,@SYNCSTATE)";
    command.Parameters.
      Add("@ISN",
      DbType.String).
      Value = docISN.ToString("D");

    command.Parameters.
      Add("@UserId", DbType.Int32).
      Value = Settings.LoginService.UserId!;

    command.Parameters.
      Add("@DATE",
      DbType.DateTime).
      Value = DateTime.Now;

    command.Parameters.
      Add("@State", DbType.Byte).
      Value = docState;

    command.Parameters.
      Add("@Op", DbType.Byte).
      Value = op.Value;

    command.Parameters.
      Add("@Comment", DbType.String).
      Value = comment ?? string.Empty;

    command.Parameters.
      Add("@SYNCSTATE",
      DbType.Int16).
      Value = syncState.Value;

    command.ExecuteNonQuery();
  }

  /// <summary>
  /// Deletes every log row for the ISN, not just the latest.
  /// </summary>
  private static void DeleteFromLog(ILocalDB localDB, Guid docISN)
  {
    using SQLiteCommand command = localDB.CreateCommand()!;
    command.CommandText = @"DELETE FROM DOCUMENTSLOG
                                WHERE fISN = @ISN ";

    command.Parameters.
      Add("@ISN", DbType.String).
      Value = docISN.ToString("D");

    command.ExecuteNonQuery();
  }

  /// <summary>
  /// The order number counts per document date: MAX(fORDERNUM) + 1 for that date, or 1 when the
  /// date has no rows (MAX yields NULL).
  /// </summary>
  private static int GetNextOrderNumber(ILocalDB localDB, DateOnly docDate)
  {
    using SQLiteCommand command = localDB.CreateCommand();

    command.CommandText = "SELECT MAX(fORDERNUM) FROM DOCUMENTS WHERE fDATE=@DATE";
    command.Parameters.
      Add("@DATE", DbType.Date).
      Value = docDate.ToDateTime();

    object? scalar = command.ExecuteScalar();

    if (scalar is null || scalar is DBNull)
    {
      return 1;
    }
    else
    {
      return Convert.ToInt32(scalar) + 1;
    }
  }

  /// <summary>
  /// ExecuteScalar gives null when no row matches, so any returned fISN value means the document is
  /// already stored.
  /// </summary>
  private static bool ExistsDocument(ILocalDB localDB, Guid isn)
  {
    using SQLiteCommand command = localDB.CreateCommand();
    command.CommandText = "SELECT fISN FROM DOCUMENTS WHERE fISN=@ISN";

    command.Parameters.
      Add("@ISN", DbType.String).
      Value = isn.ToString("D");

    return command.ExecuteScalar() is not null;
  }
}
