/*
 * Keeps the application's local data in an SQLite file, one file per database name, in the
 * configured local storage folder. One connection is opened on first use and cached until Close or
 * a change of Database. CreateDatabaseIfNotExist builds every table on a new file, and
 * TryUpdateDatabase upgrades an older file step by step using the schema number kept in the
 * Properties table. Most settings and login details are rows in Properties, an id-to-text table
 * read by GetProperty and written by SetProperty. Permission sets are replaced as a whole inside a
 * transaction and read back into dictionaries or lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text.Json;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Authentication;
using QuataVik.SME.Common.Models.UserAccess;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Services;

public class LocalDBService : ILocalDB, ILocalDBLoginInfo, ILocalDBUserAccessService
{
	/// <summary>
	/// Cached open connection; null until Connection is first read and again after Close.
	/// </summary>
	public SQLiteConnection _connection;
	private string _database;

	/// <summary>
	///     Конструктор
	/// </summary>
	public LocalDBService()
	{
		_database = null;
	}

	/// <summary>
	///     Конструктор
	/// </summary>
	/// <param name="database">Имя базы данных</param>
	public LocalDBService(string database)
	{
		_database = database;
	}

	/// <summary>
	///     Полный путь к файлу с данными
	/// </summary>
	public static string GetDataFile(string databaseName)
	{
		// Builds the file path from the name, e.g. "shop" gives "shop_data.db3" inside
		// Settings.LocalStoragePath.
		return Path.Combine(Settings.LocalStoragePath, databaseName + "_data.db3");
	}

	#region ILocalDB

	// Подключение
	public SQLiteConnection Connection
	{
		get
		{
			// Opens the connection lazily, so every command created through CreateCommand shares
			// this one connection until Close resets it.
			if (_connection == null)
			{
				_connection = CreateConnection();
			}
			return _connection;
		}
	}

	/// <summary>
	///     Имя базы данных
	/// </summary>
	public string Database
	{
		get => _database;
		set
		{
			// Closes the current connection before switching names, so the next Connection read
			// opens the newly named file.
			Close();
			_database = value;
		}
	}

	/// <summary>
	/// Максимальное кол-во документов на отправку в мобильную версию
	/// </summary>
	public int MobileLimit { get; set; }

	/// <summary>
	///     Создание команды ADO.NET
	/// </summary>
	public SQLiteCommand CreateCommand()
	{
		return Connection.CreateCommand();
	}

	/// <summary>
	///     Создание подключения
	/// </summary>
	private SQLiteConnection CreateConnection()
	{
		// UTF-16 text, ISO 8601 date strings and local DateTimeKind are fixed here, so every
		// reader and writer of this file sees dates in the same form.
		var connection = new SQLiteConnection(new SQLiteConnectionStringBuilder
		{
			DataSource = GetDataFile(_database), 
			Pooling = true, 
			UseUTF16Encoding = true,
			DateTimeFormat = SQLiteDateFormats.ISO8601,
			DateTimeKind = DateTimeKind.Local
		}.ConnectionString);
		connection.Open();
		return connection;
	}

	/// <summary>
	///     Проверяет существует ли файл с данными
	/// </summary>
	public bool ExistsDatabase()
	{
		return File.Exists(GetDataFile(_database));
	}

	/// <summary>
	/// Schema number a current file must reach; TryUpdateDatabase ends by writing it, so it has to
	/// match the last upgrade step.
	/// </summary>
	public int CurrentVerson { get; } = 6;

	public int Version
	{
		// Property 1 holds the schema number as text; a missing row reads as an empty string and
		// int.Parse then throws, so Properties must already hold this row.
		get => int.Parse(GetProperty(1));
		set => SetProperty(1, value.ToString());
	}

	/// <summary>
	///     Создает файл с данными, если его не существует
	/// </summary>
	public void CreateDatabaseIfNotExist()
	{
		// The existence check must come before any command runs, because opening the connection
		// creates the file.
		var fileName = GetDataFile(_database); 
		if (!System.IO.Directory.Exists(Settings.LocalStoragePath))
		{
			System.IO.Directory.CreateDirectory(Settings.LocalStoragePath);
		}
		if (!File.Exists(fileName))
		{
			// Properties is created first because the Version setter at the end writes into it.
			CreateProperties();
			CreateParams();
			CreateDialogValues();
			CreateLayoutValues();
			CreateDocuments();
			CreateDocumentsLog();
			CreateUserAccesses();
			CreatePOPermissions();
			CreateDataProviderPermissions();
			CreateSubsystemPermissions();

			// A new file gets every table in its final form, so it starts at the current schema
			// number and needs no upgrade steps.
			Version = CurrentVerson;
		}
	}

	public void TryUpdateDatabase()
	{
		// Files already at or above the current number are left alone.
		if (Version >= CurrentVerson)
		{
			return;
		}
		
		// The checks are separate ifs, not else-ifs: each step raises Version by one and the next
		// check reads the new value, so e.g. a file at 3 runs the column edit, then the
		// user-access tables, then the subsystem table, and ends at 6.
		if (Version == 1)
		{
			CreateParams();
			CreateDialogValues();
			CreateLayoutValues();
			Version = 2;
		}
		//Необходимо, в связи с подключением менеджера форм
		if (Version == 2)
		{
			CreateDocuments();
			CreateDocumentsLog();
			Version = 3;
		}
		if (Version == 3)
		{
			RunEditsInV_3();
			Version = 4;
		}
		if (Version == 4)
		{
			CreateUserAccesses();
			CreatePOPermissions();
			CreateDataProviderPermissions();
			Version = 5;
		}
		if (Version == 5)
		{
			CreateSubsystemPermissions();
			Version = 6;
		}
		// Writes the target number once more after the last step.
		Version = CurrentVerson;
	}

	/// <summary>
	///     Создает таблицу свойств
	/// </summary>
	protected void CreateProperties()
	{
		using SQLiteCommand command = CreateCommand();
		// Id/Value store for all single settings; the unique index on Id lets SetProperty update
		// in place.
		command.CommandText = "create table Properties(Id INTEGER NOT NULL, Value TEXT NOT NULL);";
		command.ExecuteNonQuery();
		command.CommandText = "create unique index PK_Properties on Properties(Id);";
		command.ExecuteNonQuery();
	}

	/// <summary>
	///     Создает таблицу PARAMS
	/// </summary>
	protected void CreateParams()
	{
		using SQLiteCommand command = CreateCommand();
		command.CommandText = "CREATE TABLE PARAMS (fPARID INTEGER NOT NULL PRIMARY KEY ASC,fVALUE TEXT NOT NULL);";
		command.ExecuteNonQuery();
	}

	/// <summary>
	///     Выполняет изменения в таблице DOCUMENTS с версии 2
	/// </summary>
	private void RunEditsInV_3()
	{
		using SQLiteCommand command = CreateCommand();
		// SQLite only accepts a NOT NULL added column when it has a non-null default, so existing
		// documents get an empty check number.
		command.CommandText = "ALTER TABLE  DOCUMENTS  ADD COLUMN   fECRCHECKNUM TEXT NOT NULL DEFAULT '';";
		command.ExecuteNonQuery();
		command.CommandText = "CREATE INDEX I_ECRCHECKNUM ON DOCUMENTS (fECRCHECKNUM);";
		command.ExecuteNonQuery();
	}

	/// <summary>
	///     Создает таблицу DialogValues
	/// </summary>
	protected void CreateDialogValues()
	{
		using SQLiteCommand command = CreateCommand();
		command.CommandText = @"CREATE TABLE DIALOGVALUES
                                (
                                  fUSERID INTEGER NOT NULL,
                                  fNAME TEXT NOT NULL,
                                  fSTORE INTEGER NOT NULL,
                                  fBODY TEXT NOT NULL
                                );";
		command.ExecuteNonQuery();
		command.CommandText = "CREATE UNIQUE INDEX PK_DIALOGVALUES ON DIALOGVALUES (fUSERID,fNAME);";
		command.ExecuteNonQuery();
	}

	/// <summary>
	///     Создает таблицу LayoutValues
	/// </summary>
	protected void CreateLayoutValues()
	{
		using SQLiteCommand command = CreateCommand();
		// fNAME and fCAPTION are nullable, and SQLite treats NULLs as distinct in a unique index,
		// so rows with a NULL name or caption do not collide.
		command.CommandText = @"CREATE TABLE LAYOUTVALUES 
                                ( 
                                  fUSERID INTEGER NOT NULL,
                                  fNAME TEXT,
                                  fCAPTION TEXT,
                                  fTYPE INTEGER NOT NULL,
                                  fBODY TEXT NOT NULL
                                 );";
		command.ExecuteNonQuery();
		command.CommandText = "CREATE UNIQUE INDEX PK_LAYOUTVALUES ON LAYOUTVALUES (fUSERID, fNAME, fCAPTION);";
		command.ExecuteNonQuery();
	}

	// таблица документов с основными реквизитами
	// fDATE в формате "yyyy-MM-dd HH:mm:ss"
	protected void CreateDocuments()
	{
		using SQLiteCommand command = CreateCommand();
		// fDATE text in "yyyy-MM-dd HH:mm:ss" sorts in time order as a string, which the (fDATE,
		// fORDERNUM) index relies on.
		command.CommandText = @"CREATE TABLE DOCUMENTS (
                            fISN         TEXT    NOT NULL, 
                            fDATE        TEXT    NOT NULL,
                            fORDERNUM    INTEGER NOT NULL, 
                            fDOCTYPE     INTEGER NOT NULL, 
                            fDOCSTATE    INTEGER NOT NULL,
                            fDOCNUM      TEXT    NOT NULL,
                            fECRCHECKNUM TEXT    NOT NULL,
                            fCUR         TEXT    NOT NULL,
                            fSUMM        NUMERIC NOT NULL,
                            fCOMMENT     TEXT    NOT NULL,
                            fBASEISN     TEXT        NULL,
                            fUSERID      INTEGER NOT NULL,
                            fPARTID      INTEGER NOT NULL,
                            fEMPLID      INTEGER NOT NULL,
                            fCASHDESK    TEXT    NOT NULL,
                            fSHIFTNUMBER TEXT    NOT NULL,
                            fCHANGEDATE  TEXT    NOT NULL,
                            fOWNERID     INTEGER NOT NULL, 
                            fSYNCSTATE   INTEGER NOT NULL, 
                            fJSON        TEXT    NOT NULL)";
		command.ExecuteNonQuery();
		command.CommandText = "CREATE UNIQUE INDEX PK_DOCUMENTS ON DOCUMENTS (fISN);";
		command.ExecuteNonQuery();
		command.CommandText = "CREATE INDEX I_ORDERNUM ON DOCUMENTS (fDATE, fORDERNUM);";
		command.ExecuteNonQuery();
		command.CommandText = "CREATE INDEX I_DOCNUM ON DOCUMENTS (fDOCNUM);";
		command.ExecuteNonQuery();
		command.CommandText = "CREATE INDEX I_ECRCHECKNUM ON DOCUMENTS (fECRCHECKNUM);";
		command.ExecuteNonQuery();
		command.CommandText = "CREATE INDEX I_PARTID ON DOCUMENTS (fPARTID);";
		command.ExecuteNonQuery();
		command.CommandText = "CREATE INDEX I_fBASEISN ON DOCUMENTS (fBASEISN);";
		command.ExecuteNonQuery();
		command.CommandText = "CREATE INDEX I_OWNERID ON DOCUMENTS (fOWNERID);";
		command.ExecuteNonQuery();
	}

	// таблица изменений статусов документа
	// fDATE в формате "yyyy-MM-dd HH:mm:ss"
	protected void CreateDocumentsLog()
	{
		using SQLiteCommand command = CreateCommand();
		command.CommandText = @"CREATE TABLE DOCUMENTSLOG (
                            fISN               TEXT    NOT NULL, 
                            fDATE              TEXT    NOT NULL,
                            fUSERID            INTEGER NOT NULL,                            
                            fSTATE             INTEGER NOT NULL,
                            fOP                INTEGER NOT NULL, 
                            fSYNCSTATE         INTEGER NOT NULL,
                            fCOMMENT           TEXT    NOT NULL);";
		command.ExecuteNonQuery();
		command.CommandText = "CREATE UNIQUE INDEX PK_DOCUMENTSLOG ON DOCUMENTSLOG (fISN, fDATE, fOP);";
	}

	/// <summary>
	///		Создание таблицы с правами пользователя
	/// </summary>
	private void CreateUserAccesses()
	{
		using SQLiteCommand command = CreateCommand();
		command.CommandText = @"CREATE TABLE USERACCESS (
                            fACCESSID          INTEGER NOT NULL,                            
                            fSUBSYSTEM         INTEGER NOT NULL,
                            fALLOWOPERATION    INTEGER NOT NULL, 
                            fALLOWVIEW         INTEGER NOT NULL);";
		command.ExecuteNonQuery();
		command.CommandText = "CREATE UNIQUE INDEX PK_USERACCESS ON USERACCESS (fACCESSID, fSUBSYSTEM);";
	}

	/// <summary>
	///		Создание таблицы с правами пользователя на операции со списками и документами
	/// </summary>
	private void CreatePOPermissions()
	{
		using SQLiteCommand command = CreateCommand();
		command.CommandText = @"CREATE TABLE POPERMISSIONS (
                            fITEMTYPE          INTEGER NOT NULL,
                            fPOTYPE            INTEGER NOT NULL,                            
                            fALLOWADD          INTEGER NOT NULL, 
                            fALLOWEDIT         INTEGER NOT NULL, 
                            fALLOWVIEW         INTEGER NOT NULL,
                            fALLOWDELETE       INTEGER NOT NULL);";
		command.ExecuteNonQuery();
		command.CommandText = "CREATE UNIQUE INDEX PK_POPERMISSIONS ON POPERMISSIONS (fITEMTYPE, fPOTYPE);";
	}

	/// <summary>
	///		Создание таблицы с правами пользователя на источники данных с правами
	/// </summary>
	private void CreateDataProviderPermissions()
	{
		using SQLiteCommand command = CreateCommand();
		command.CommandText = @"CREATE TABLE PROVIDERPERMISSIONS (
                            fPROVIDERTYPE      INTEGER NOT NULL, 
                            fALLOWVIEW         INTEGER NOT NULL,
                            fALLOWOPERATION    INTEGER NOT NULL);";
		command.ExecuteNonQuery();
		command.CommandText = "CREATE UNIQUE INDEX PK_PROVIDERPERMISSIONS ON PROVIDERPERMISSIONS (fPROVIDERTYPE);";
	}

	/// <summary>
	///		Создание таблицы с множеством доступных подсистем
	/// </summary>
	private void CreateSubsystemPermissions()
	{
		using SQLiteCommand command = CreateCommand();
		command.CommandText = @"CREATE TABLE SUBSYSTEMPERMISSIONS (
                            fSUBSYSTEMID      INTEGER NOT NULL, 
                            fISPARTLY         INTEGER NOT NULL);";
		command.ExecuteNonQuery();
		command.CommandText = "CREATE UNIQUE INDEX PK_SUBSYSTEMPERMISSIONS ON SUBSYSTEMPERMISSIONS (fSUBSYSTEMID);";
	}

	/// <summary>
	///     Закрывает соединение
	/// </summary>
	public void Close()
	{
		// Closing only an open connection, then dropping the reference, makes Close callable twice
		// and makes the next Connection read open a fresh one.
		if (_connection != null && _connection.State != ConnectionState.Closed)
		{
			_connection.Close();
		}
		_connection = null;
	}

	/// <summary>
	///     Токен
	/// </summary>
	public string Token
	{
		// Properties ids below 100 hold working settings; the login-info region uses ids 100 to
		// 122.
		get => GetProperty(2);
		set => SetProperty(2, value);
	}

	public string ADB2CToken
	{
		get => GetProperty(3);
		set => SetProperty(3, value);
	}

	public string PIN
	{
		get => GetProperty(4);
		set => SetProperty(4, value);
	}
		
	/// <summary>
	///     Используемый рабочий период
	/// </summary>
	public WorkingPeriod WorkingPeriod
	{
		// Stored as JSON; a missing row reads as an empty string, which JsonSerializer rejects
		// with an exception.
		get => JsonSerializer.Deserialize<WorkingPeriod>(GetProperty(5));
		set => SetProperty(5, JsonSerializer.Serialize(value));
	}

	public string OpenCashierShiftNumber
	{
		get => GetProperty(6);
		set => SetProperty(6, value);
	}

	/// <summary>
	/// Признак "хранить ДД по-умолчанию"
	/// </summary>
	public bool IsDefaultStorageRetail
	{
		// Booleans are stored as "1" or "0"; any other text, including a missing row, reads as
		// false.
		get => GetProperty(7) == "1";
		set => SetProperty(7, value ? "1" : "0");
	}

	/// <summary>
	/// Следующий номер документа и его источник для заданного типа документа
	/// </summary>
	/// <exception cref="NotImplementedException"></exception>
	public KeyValuePair<string, DocNumOfferSource> GetNextDocumentNumber(DocumentTypeSE docType)
	{
		string stringValue;
		// Each supported document type has its own property: 8 for MTBill, 9 for
		// MTReturnFromCustomer, 10 for MTBillReturn; other types throw NotImplementedException.
		if (docType == DocumentTypeSE.MTBill) { stringValue = GetProperty(8); }
		else if (docType == DocumentTypeSE.MTReturnFromCustomer) { stringValue = GetProperty(9); }
		else if (docType == DocumentTypeSE.MTBillReturn) { stringValue = GetProperty(10); }
		else { throw new NotImplementedException(); }
		// The value is a JSON-serialized KeyValuePair of the number text and its
		// DocNumOfferSource, written by SetNextDocumentNumber.
		return JsonSerializer.Deserialize<KeyValuePair<string, DocNumOfferSource>>(stringValue);
	}

	/// <summary>
	/// Сохранить следующий номер документа и его источник для заданного типа документа
	/// </summary>
	/// <exception cref="NotImplementedException"></exception>
	public void SetNextDocumentNumber(DocumentTypeSE docType, KeyValuePair<string, DocNumOfferSource> value)
	{
		// Serialized before the type check, so an unsupported type throws without writing
		// anything.
		string stringValue = JsonSerializer.Serialize(value);

		if (docType == DocumentTypeSE.MTBill) { SetProperty(8, stringValue); }
		else if (docType == DocumentTypeSE.MTReturnFromCustomer) { SetProperty(9, stringValue); }
		else if (docType == DocumentTypeSE.MTBillReturn) { SetProperty(10, stringValue); }
		else { throw new NotImplementedException(); }
	}

	/// <summary>
	/// Дата начала открытой смены кассира
	/// </summary>
	public DateTime? OpenCashierShiftBeginDate
	{
		// A null date is stored as JSON null and reads back as null.
		get => JsonSerializer.Deserialize<DateTime?>(GetProperty(11));
		set => SetProperty(11, JsonSerializer.Serialize(value));
	}



	#endregion

	#region ILocalDBLoginInfo

	public string UserName
	{
		get => GetProperty(100);
		set => SetProperty(100, value);
	}

	public bool IsAdmin
	{
		get => GetProperty(101) == "1";
		set => SetProperty(101, value ? "1" : "0");
	}

	public int UserId
	{
		get => int.Parse(GetProperty(102));
		set => SetProperty(102, value.ToString());
	}

	public int CloudUserId
	{
		// Unlike UserId, an empty or non-numeric value reads as 0 instead of throwing.
		get => int.TryParse(GetProperty(103), out var res) ? res : 0;
		set => SetProperty(103, value.ToString());
	}

	public string UserDescription
	{
		get => GetProperty(104);
		set => SetProperty(104, value);
	}

	public int DatabaseId
	{
		get => int.Parse(GetProperty(105));
		set => SetProperty(105, value.ToString());
	}

	public bool PSMode
	{
		get => GetProperty(106) == "1";
		set => SetProperty(106, value ? "1" : "0");
	}

	public string Key
	{
		get => GetProperty(107);
		set => SetProperty(107, value);
	}

	public DateTime? KeyExpirationDate
	{
		get => QuataVik.SME.Common.Parameters.Convertor.ConvertStringToDate(GetProperty(108));
		set => SetProperty(108, QuataVik.SME.Common.Parameters.Convertor.ConvertDateToString(value));
	}

	public int WSLimit
	{
		get => int.Parse(GetProperty(109));
		set => SetProperty(109, value.ToString());
	}

	public byte ContractType
	{
		get => byte.Parse(GetProperty(110));
		set => SetProperty(110, value.ToString());
	}

	public Guid LicenseId
	{
		get => Guid.Parse(GetProperty(111));
		// "D" stores the GUID as 32 hex digits with hyphens, which Guid.Parse reads back.
		set => SetProperty(111, value.ToString("D"));
	}

	public Guid ServerId
	{
		get => Guid.Parse(GetProperty(112));
		set => SetProperty(112, value.ToString("D"));
	}

	public string ServiceAddress
	{
		get => GetProperty(113);
		set => SetProperty(113, value);
	}

	public string EdgeServiceAddress
	{
		get => GetProperty(114);
		set => SetProperty(114, value);
	}

	public int CustomerId
	{
		get => int.Parse(GetProperty(115));
		set => SetProperty(115, value.ToString());
	}

	public string TaxCode
	{
		get => GetProperty(116);
		set => SetProperty(116, value);
	}

	public string CompanyName
	{
		get => GetProperty(117);
		set => SetProperty(117, value);
	}

	public string DBVersion
	{
		get => GetProperty(118);
		set => SetProperty(118, value);
	}

	public List<Role> Roles
	{
		get => JsonSerializer.Deserialize<List<Role>>(GetProperty(119));
		set => SetProperty(119, JsonSerializer.Serialize(value));
	}

	public DateTime? ContractExpirationDate
	{
		get => QuataVik.SME.Common.Parameters.Convertor.ConvertStringToDate(GetProperty(120));
		set => SetProperty(120, QuataVik.SME.Common.Parameters.Convertor.ConvertDateToString(value));
	}

	public decimal? ContractNextPayment
	{
		get
		{
			var strValue = GetProperty(121);
			// An empty or blank stored value means no payment and reads back as null.
			if (string.IsNullOrWhiteSpace(strValue)) { return null; }
			return QuataVik.SME.Common.Parameters.Convertor.ConvertStringToDecimal(strValue);
		}
		set
		{
			// Null is written as an empty string so the getter above can tell it apart from a
			// number.
			if (value is null) { SetProperty(121, ""); }
			else { SetProperty(121, value.ToString()); }
		}
	}
		
	public string ServerName
	{
		get => GetProperty(122);
		set => SetProperty(122, value);
	}

	#endregion

	#region Properties

	internal string GetProperty(int id)
	{
		using var cmd = CreateCommand();
		cmd.CommandText = "select Value from Properties where Id = @Id;";
		cmd.Parameters.Add("@Id", DbType.Int32).Value = id;
		// ExecuteScalar yields null when no row has the id, and Convert.ToString turns that into
		// an empty string, so a missing property reads as "".
		return Convert.ToString(cmd.ExecuteScalar());
	}

	internal void SetProperty(int id, string value)
	{
		using var cmd = CreateCommand();
		cmd.CommandText = "update Properties set Value = @value where Id = @Id;";
		cmd.Parameters.Add("@Id", DbType.Int32).Value = id;
		cmd.Parameters.Add("@value", DbType.String).Value = value;
		// Update first, then insert only when no row was changed; the same two parameters serve
		// both statements, so this acts as an upsert on Id.
		if (cmd.ExecuteNonQuery() == 0)
		{
			cmd.CommandText = "insert into Properties(Id,Value) values(@Id,@value);";
			cmd.ExecuteNonQuery();
		}
	}

	#endregion

	#region ACCESS
	/// <summary>
	///		Сохранение навигации доступа пользователя
	/// </summary>
	public void StoreAccessTreeInLocalDB(Dictionary<NavigatorNodeKey, NavigatorNodePermission> userAccessTree)
	{
		// Delete and inserts run inside one transaction on the shared connection; if anything
		// throws before Commit, disposing the transaction rolls back and the old rows remain.
		using var transaction = Connection.BeginTransaction();
		
		ClearUserAccessTable();
		StoreNavigatorPermissionsInLocalDB(userAccessTree);
		
		transaction.Commit();
	}

	/// <summary>
	///		Очистка таблицы прав пользователя
	/// </summary>
	private void ClearUserAccessTable()
	{
		using var command = CreateCommand();
		command.CommandText = @"delete from USERACCESS";
		command.ExecuteNonQuery();
	}

	private void StoreNavigatorPermissionsInLocalDB(Dictionary<NavigatorNodeKey, NavigatorNodePermission> userAccessTree)
	{
		// One command is prepared once and reused; only the parameter values change for each
		// dictionary entry.
		using var command = CreateCommand();
		command.CommandText = 
			@"insert into USERACCESS(fACCESSID, fSUBSYSTEM, fALLOWOPERATION, fALLOWVIEW) 
values (@ACCESSID, @SUBSYSTEM, @ALLOWOPERATION, @ALLOWVIEW)";
		command.Parameters.Add("@ACCESSID", DbType.Int32);
		command.Parameters.Add("@SUBSYSTEM", DbType.Int32);
		command.Parameters.Add("@ALLOWOPERATION", DbType.Boolean);
		command.Parameters.Add("@ALLOWVIEW", DbType.Boolean);
		foreach (var node in userAccessTree)
		{
			command.Parameters["@ACCESSID"].Value       = node.Key.NodeAccessId;
			command.Parameters["@SUBSYSTEM"].Value      = node.Key.SubsystemId;
			command.Parameters["@ALLOWOPERATION"].Value = node.Value.AllowOperation;
			command.Parameters["@ALLOWVIEW"].Value      = node.Value.AllowView;
			command.ExecuteNonQuery();
		}
	}
	
	/// <summary>
	///		Сохранение списка справочников с правами в локальную базу данных
	/// </summary>
	public void StoreDirectoriesPermissionsInLocalDB(Dictionary<short, POPermission> dirTypesWithPermissions)
	{
		using var transaction = Connection.BeginTransaction();
		
		// Directory and document permissions share one table, told apart by fITEMTYPE (true for
		// directories, false for documents), so each kind is cleared and rewritten without
		// touching the other.
		ClearPOPermissionsTable(true);
		StorePOPermissionsInTable(dirTypesWithPermissions, true);
		
		transaction.Commit();
	}

	/// <summary>
	///		Сохранение списка документов с правами в локальную базу данных
	/// </summary>
	public void StoreDocumentPermissionsInLocalDB(Dictionary<short, POPermission> docTypesWithPermissions)
	{
		using var transaction = Connection.BeginTransaction();
		
		ClearPOPermissionsTable(false);
		StorePOPermissionsInTable(docTypesWithPermissions, false);
		
		transaction.Commit();
	}

	/// <summary>
	///		Очистка таблицы прав на справочники и документы
	/// </summary>
	private void ClearPOPermissionsTable(bool isDirectory)
	{
		using var command = CreateCommand();
		command.CommandText = @"delete from POPERMISSIONS
where fITEMTYPE = @ITEMTYPE";
		// The item type is bound as a boolean, matching how StorePOPermissionsInTable writes it.
		command.Parameters.Add("@ITEMTYPE", DbType.Boolean).Value = isDirectory;
		command.ExecuteNonQuery();
	}

	private void StorePOPermissionsInTable(Dictionary<short, POPermission> poTypesWithPermissions, bool isDirectory)
	{
		using var command = CreateCommand();
		command.CommandText = 
			@"insert into POPERMISSIONS(fITEMTYPE, fPOTYPE, fALLOWADD, fALLOWEDIT, fALLOWVIEW, fALLOWDELETE) 
values (@ITEMTYPE, @POTYPE, @ALLOWADD, @ALLOWEDIT, @ALLOWVIEW, @ALLOWDELETE)";
		command.Parameters.Add("@ITEMTYPE", DbType.Boolean);
		command.Parameters.Add("@POTYPE", DbType.Int16);
		command.Parameters.Add("@ALLOWADD", DbType.Boolean);
		command.Parameters.Add("@ALLOWEDIT", DbType.Boolean);
		command.Parameters.Add("@ALLOWVIEW", DbType.Boolean);
		command.Parameters.Add("@ALLOWDELETE", DbType.Boolean);
		foreach (var poItem in poTypesWithPermissions)
		{
			command.Parameters["@ITEMTYPE"].Value  = isDirectory;
			command.Parameters["@POTYPE"].Value      = poItem.Key;
			command.Parameters["@ALLOWADD"].Value    = poItem.Value.AllowAdd;
			command.Parameters["@ALLOWEDIT"].Value   = poItem.Value.AllowEdit;
			command.Parameters["@ALLOWVIEW"].Value   = poItem.Value.AllowView;
			command.Parameters["@ALLOWDELETE"].Value = poItem.Value.AllowDelete;
			command.ExecuteNonQuery();
		}
	}

	/// <summary>
	///		Сохранение списка источников данных с правами в локальную базу данных
	/// </summary>
	public void StoreProviderPermissionsInLocalDB(Dictionary<short, ProviderPermission> providerTypesWithPermissions)
	{
		using var transaction = Connection.BeginTransaction();
		
		ClearProviderPermissionsTable();
		StoreProviderPermissionsInTable(providerTypesWithPermissions);
		
		transaction.Commit();
	}

	private void StoreProviderPermissionsInTable(Dictionary<short, ProviderPermission> providerTypesWithPermissions)
	{
		using var command = CreateCommand();
		command.CommandText = 
			@"insert into PROVIDERPERMISSIONS(fPROVIDERTYPE, fALLOWVIEW, fALLOWOPERATION) 
values (@PROVIDERTYPE, @ALLOWVIEW, @ALLOWOPERATION)";
		command.Parameters.Add("@PROVIDERTYPE", DbType.Int16);
		command.Parameters.Add("@ALLOWVIEW", DbType.Boolean);
		command.Parameters.Add("@ALLOWOPERATION", DbType.Boolean);
		foreach (var poItem in providerTypesWithPermissions)
		{
			command.Parameters["@PROVIDERTYPE"].Value   = poItem.Key;
			command.Parameters["@ALLOWVIEW"].Value      = poItem.Value.AllowView;
			command.Parameters["@ALLOWOPERATION"].Value = poItem.Value.AllowView;
			command.ExecuteNonQuery();
		}
	}

	/// <summary>
	///		Очистка таблицы прав на источники данных
	/// </summary>
	private void ClearProviderPermissionsTable()
	{
		using var command = CreateCommand();
		command.CommandText = @"delete from PROVIDERPERMISSIONS";
		command.ExecuteNonQuery();
	}

	/// <summary>
	///		Сохранение доступных подсистем с правами в локальную базу данных
	/// </summary>
	public void StoreAccessibleSubsystemsInLocalDB(List<SubsystemAccess> accessibleSubsystems)
	{
		using var transaction = Connection.BeginTransaction();
		
		ClearAccessibleSubsystemsTable();
		StoreAccessibleSubsystemsInTable(accessibleSubsystems);
		
		transaction.Commit();
	}

	private void StoreAccessibleSubsystemsInTable(List<SubsystemAccess> accessibleSubsystems)
	{
		using var command = CreateCommand();
		command.CommandText = 
			@"insert into SUBSYSTEMPERMISSIONS(fSUBSYSTEMID, fISPARTLY) 
values (@SUBSYSTEMID, @ISPARTLY)";
		command.Parameters.Add("@SUBSYSTEMID", DbType.Int16);
		command.Parameters.Add("@ISPARTLY", DbType.Boolean);
		foreach (var subsystemAccess in accessibleSubsystems)
		{
			command.Parameters["@SUBSYSTEMID"].Value = subsystemAccess.SubsystemId;
			command.Parameters["@ISPARTLY"].Value    = subsystemAccess.IsPartly;
			command.ExecuteNonQuery();
		}
	}

	/// <summary>
	///		Очистка таблицы прав на подсистемы
	/// </summary>
	private void ClearAccessibleSubsystemsTable()
	{
		using var command = CreateCommand();
		command.CommandText = @"delete from SUBSYSTEMPERMISSIONS";
		command.ExecuteNonQuery();
	}

	/// <summary>
	///		Загрузка навигации доступа пользователя
	/// </summary>
	public Dictionary<NavigatorNodeKey, NavigatorNodePermission> LoadAccessTreeFromLocalDB()
	{
		var res = new Dictionary<NavigatorNodeKey, NavigatorNodePermission>();

		using var command = CreateCommand();
		// The TYPES prefix is a System.Data.SQLite statement that fixes the column types of the
		// following select, so the reader can return Int16 and Boolean values.
		command.CommandText = @"TYPES [smallint], [smallint], [boolean], [boolean]; 
select fACCESSID, fSUBSYSTEM, fALLOWOPERATION, fALLOWVIEW 
from USERACCESS;";
		using var dataReader = command.ExecuteReader();
		var accessIdOrdinal  = dataReader.GetOrdinal("fACCESSID");
		var subSysytemOrdinal  = dataReader.GetOrdinal("fSUBSYSTEM");
		var allowOperationOrdinal = dataReader.GetOrdinal("fALLOWOPERATION");
		var allowViewOrdinal = dataReader.GetOrdinal("fALLOWVIEW");
		while (dataReader.Read())
		{
			// The key is built with subsystem first and access id second; Dictionary.Add throws if
			// two rows give the same key.
			res.Add(new NavigatorNodeKey(dataReader.GetInt16(subSysytemOrdinal), dataReader.GetInt16(accessIdOrdinal)),
				new NavigatorNodePermission(dataReader.GetBoolean(allowViewOrdinal), dataReader.GetBoolean(allowOperationOrdinal)));
		}
		
		return res;
	}

	/// <summary>
	///		Загрузка списка прав на справочники из локальной базы данных
	/// </summary>
	public Dictionary<short, POPermission> LoadDirectoriesPermissionsInLocalDB()
	{
		return LoadPOPermissionsFromLocalDB(true);
	}

	/// <summary>
	///		Загрузка списка прав на документы из локальной базы данных
	/// </summary>
	public Dictionary<short, POPermission> LoadDocumentPermissionsInLocalDB()
	{
		return LoadPOPermissionsFromLocalDB(false);
	}

	/// <summary>
	/// Shared by the directory and document loaders; only rows with the matching fITEMTYPE are
	/// returned.
	/// </summary>
	private Dictionary<short, POPermission> LoadPOPermissionsFromLocalDB(bool isDirectory)
	{
		var res = new Dictionary<short, POPermission>();

		using var command = CreateCommand();
		command.CommandText = @"TYPES [smallint], [boolean], [boolean], [boolean], [boolean];
select fPOTYPE, fALLOWADD, fALLOWEDIT, fALLOWVIEW, fALLOWDELETE
from POPERMISSIONS
where fITEMTYPE = @ITEMTYPE";
		command.Parameters.Add("@ITEMTYPE", DbType.Boolean).Value = isDirectory;
		using var dataReader = command.ExecuteReader();
		var poTypeOrdinal    = dataReader.GetOrdinal("fPOTYPE");
		var allowAddOrdinal    = dataReader.GetOrdinal("fALLOWADD");
		var allowEditOrdinal   = dataReader.GetOrdinal("fALLOWEDIT");
		var allowViewOrdinal   = dataReader.GetOrdinal("fALLOWVIEW");
		var allowDeleteOrdinal = dataReader.GetOrdinal("fALLOWDELETE");
		while (dataReader.Read())
		{
			// Keyed by fPOTYPE; a repeated type within one item type would make Add throw.
			res.Add(dataReader.GetInt16(poTypeOrdinal),
				new POPermission(dataReader.GetBoolean(allowAddOrdinal), dataReader.GetBoolean(allowEditOrdinal), 
					dataReader.GetBoolean(allowViewOrdinal), dataReader.GetBoolean(allowDeleteOrdinal)));
		}
		
		return res;
	}

	/// <summary>
	///		Загрузка списка прав на источники данных из локальной базы данных
	/// </summary>
	public Dictionary<short, ProviderPermission> LoadProviderPermissionsFromLocalDB()
	{
		var res = new Dictionary<short, ProviderPermission>();

		using var command = CreateCommand();
		command.CommandText = @"TYPES [smallint], [boolean], [boolean]; 
select fPROVIDERTYPE, fALLOWVIEW, fALLOWOPERATION 
from PROVIDERPERMISSIONS;";
		using var dataReader = command.ExecuteReader();
		var poTypeOrdinal    = dataReader.GetOrdinal("fPROVIDERTYPE");
		var allowViewOrdinal     = dataReader.GetOrdinal("fALLOWVIEW");
		var allowOperationOrdinal = dataReader.GetOrdinal("fALLOWOPERATION");
		while (dataReader.Read())
		{
			// Each row becomes one ProviderPermission keyed by provider type; an empty table
			// returns an empty dictionary.
			res.Add(dataReader.GetInt16(poTypeOrdinal),
				new ProviderPermission(dataReader.GetBoolean(allowViewOrdinal), dataReader.GetBoolean(allowOperationOrdinal)));
		}
		
		return res;
	}

	/// <summary>
	///		Загрузка списка доступных подсистем из локальной базы данных
	/// </summary>
	public List<SubsystemAccess> LoadAccessibleSubsystemsFromLocalDB()
	{
		var res = new List<SubsystemAccess>();

		using var command = CreateCommand();
		command.CommandText = @"TYPES [smallint], [boolean]; 
select fSUBSYSTEMID, fISPARTLY 
from SUBSYSTEMPERMISSIONS;";
		using var dataReader = command.ExecuteReader();
		var subsysytemOrdinal = dataReader.GetOrdinal("fSUBSYSTEMID");
		var isPartlyOrdinal   = dataReader.GetOrdinal("fISPARTLY");
		while (dataReader.Read())
		{
			// Rows are returned in the order SQLite yields them; no ordering is requested.
			res.Add(new SubsystemAccess{SubsystemId = dataReader.GetInt16(subsysytemOrdinal),IsPartly = dataReader.GetBoolean(isPartlyOrdinal)});
		}
		return res;
	}
	#endregion
}
