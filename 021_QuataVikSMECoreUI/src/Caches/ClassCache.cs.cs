/*
 * Loads the application's caches at startup and shows progress in one of two ways.
 * CacheLoadingWindow fills a grid with a service row, one row per locally stored cache and a
 * closing row for other directories, then refreshes them in order on a BackgroundWorker, sending
 * icon and time changes to the UI thread. CacheProgress runs a fixed sequence of phases in a
 * MultilineProgressWindow, downloading the SQLite file when it is missing. CoreCacheService holds
 * one instance of each cache and clears them together, and the cache classes declare their id and
 * whether they are kept in local storage.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.MetaData.Document;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Job;
using QuataVik.SME.Common.Models.Statistics;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Progress;
using QuataVik.SME.Core.UI.Services;
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;
using Microsoft.Extensions.DependencyInjection;
using Serilog;

namespace QuataVik.SME.Core.UI.Caches;

public partial class CacheLoadingWindow : ThemedWindow
{
	/// <summary>
	/// Row bound to the Caches grid. Only StateIcon raises change notification through
	/// GetValue/SetValue, so new values of Time and ErrorMsg appear only after RefreshRow is called
	/// for the row.
	/// </summary>
	public class Data : BindableBase
	{
		public bool IsServiceCache { get; set; }

		/// <summary>
		/// Left at 0 for the service row and the other-directories row; DoWork treats only a
		/// positive value as a single cache row.
		/// </summary>
		public short CacheId { get; set; }

		public string Caption { get; set; }

		public string Time { get; set; }

		public string ErrorMsg { get; set; }

		public ImageSource StateIcon
		{
			get
			{
				return GetValue<ImageSource>("StateIcon");
			}
			set
			{
				SetValue(value, "StateIcon");
			}
		}
	}

	/// <summary>
	/// Read by FillSource during construction, so a value assigned after the constructor returns
	/// does not reach rows that already exist.
	/// </summary>
	public ImageSource NoneIcon;

	public ImageSource StartIcon = ImageService.GetImage("arrow_right_16.svg", false, null, new Size(), true);

	public ImageSource SuccessfulIcon = ImageService.GetImage("check_16.svg", false, null, new Size(), true);

	public ImageSource FailedIcon = ImageService.GetImage("error_16.svg", false, null, new Size(), true);

	private readonly ObservableCollection<Data> _source = new ObservableCollection<Data>();

	/// <summary>
	/// Filled by FillSource and passed to RefreshCache for the other-directories row.
	/// </summary>
	private List<short> _inLocalStoredCacheIds;

	private const int _updateTimerMs = 500;

	private readonly BackgroundWorker _backgroundWorker;

	/// <summary>
	/// Drives the overall elapsed clock in TimeTextBlock.
	/// </summary>
	private readonly DispatcherTimer _timer;

	/// <summary>
	/// Drives the per-row elapsed time shown in the Time column.
	/// </summary>
	private readonly DispatcherTimer _phaseTimer;

	private DateTime _startDate;

	private DateTime _phaseStartDate;

	/// <summary>
	/// When false, the OK and Cancel buttons and the control box are hidden and work starts once
	/// content is rendered. When true, work waits for OK.
	/// </summary>
	private readonly bool _executeByAsking;

	public CacheLoadingWindow(bool executeByAsking = false)
	{
        InitializeComponent();
		_executeByAsking = executeByAsking;
		base.Owner = (Window)Settings.HostingEnvironment;
		base.Title = QuataVik.SME.Common.Resources.LoadData;
		ASFontHelper.SetFontSettings(this);
		// This DispatcherTimer constructor overload starts the timer at once, so it is stopped on
		// the next line until DoWork begins.
		_timer = new DispatcherTimer(new TimeSpan(0, 0, 0, 0, 500), DispatcherPriority.Normal, TimerEventHandler, base.Dispatcher);
		_timer.Stop();
		_phaseTimer = new DispatcherTimer(DispatcherPriority.Normal, base.Dispatcher)
		{
			Interval = new TimeSpan(0, 0, 0, 0, 500)
		};
		_backgroundWorker = new BackgroundWorker();
		_backgroundWorker.DoWork += BackgroundWorker_DoWork;
		_backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
		base.Loaded += Window_Loaded;
		base.ContentRendered += Window_ContentRendered;

		this.TimeTextBlock.Text = "00:00";
		// Rows must exist before the grid is bound and before any work starts, because DoWork
		// indexes _source by position.
		FillSource();
		this.Caches.ItemsSource = _source;
		if (!_executeByAsking)
		{
			OkButton.Visibility = Visibility.Collapsed;
			CancelButton.Visibility = Visibility.Collapsed;
		}
	}

	private void Window_Loaded(object sender, RoutedEventArgs e)
	{
		if (!_executeByAsking)
		{
			// Deferred through the dispatcher so the control box is changed after the loading pass
			// has finished.
			base.Dispatcher.BeginInvoke(HideCloseButton);
		}
	}

	private void Window_ContentRendered(object sender, EventArgs e)
	{
		if (!_executeByAsking)
		{
			// Starting here rather than in Loaded lets the grid appear on screen before the first
			// row is marked as started.
			_backgroundWorker.RunWorkerAsync();
		}
	}

	/// <summary>
	/// Runs on the worker thread. Row order matters: the first (service) row fills changedCacheIds,
	/// and every later row reads it.
	/// </summary>
	protected void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
	{
		try
		{
			string error = null;
			bool success = false;
			_startDate = DateTime.Now;
			_timer.Start();
			List<short> changedCacheIds = new List<short>();
			for (int i = 0; i < _source.Count; i++)
			{
				_phaseStartDate = DateTime.Now;
				_phaseTimer.Tick += delegate
				{
					PhaseTimerEventHandler(i);
				};
				_phaseTimer.Start();
				// Wait blocks the worker until the row shows the start icon, so the UI reflects
				// each row before its refresh begins.
				base.Dispatcher.BeginInvoke((Action)delegate
				{
					_source[i].StateIcon = StartIcon;
					_source[i].Time = "00:00";
					this.Caches.RefreshRow(i);
				}).Wait();
				// The changed list is fetched even when RefreshServiceCaches failed, and it
				// replaces the empty list created above.
				if (_source[i].IsServiceCache)
				{
					try
					{
						Settings.CacheFunctionsService.RefreshServiceCaches();
						success = true;
						error = "";
					}
					catch (Exception ex)
					{
						success = false;
						error = ex.Message;
						Log.ForContext<CacheLoadingWindow>().Error(ex, ex.Message);
					}
					changedCacheIds = Settings.CacheFunctionsService.GetChangedCaches();
				}
				else if (_source[i].CacheId > 0)
				{
					// A single cache is refreshed only when the service reported it as changed.
					// Otherwise it is marked successful without any call.
					if (changedCacheIds.Contains(_source[i].CacheId))
					{
						success = Settings.CacheFunctionsService.RefreshCache(out error, new List<short> { _source[i].CacheId });
					}
					else
					{
						success = true;
						error = "";
					}
				}
				else
				{
					// Refreshes every changed cache in one call, passing the locally stored ids as
					// well. The parameter and permission reload below runs either way, and its
					// failure overrides the success and error set here.
					if (changedCacheIds != null && changedCacheIds.Count > 0)
					{
						success = Settings.CacheFunctionsService.RefreshCache(out error, changedCacheIds, _inLocalStoredCacheIds);
					}
					else
					{
						success = true;
						error = "";
					}
					try
					{
						Settings.ParametersService.Refresh();
						Settings.UserAccessService.LoadAllPermissionsIfNecessary();
					}
					catch (Exception ex)
					{
						success = false;
						error = ex.Message;
						Log.ForContext<CacheLoadingWindow>().Error(ex, ex.Message);
					}
				}
				// ErrorMsg and StateIcon are set on the UI thread. Waiting keeps this row's result
				// in place before the next row starts.
				base.Dispatcher.BeginInvoke((Action)delegate
				{
					_source[i].ErrorMsg = error;
					_source[i].StateIcon = (success ? SuccessfulIcon : FailedIcon);
				}).Wait();
				_phaseTimer.Stop();
			}
		}
		catch (Exception ex)
		{
			base.Dispatcher.BeginInvoke((Action)delegate
			{
				Settings.ErrorHandler(ex, showMessage: true);
			}).Wait();
		}
	}

	/// <summary>
	/// RunWorkerAsync is always called from UI event handlers here, so this runs on the UI thread.
	/// The window closes whether or not rows failed.
	/// </summary>
	protected void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		_timer.Stop();
		_backgroundWorker.Dispose();
		Close();
	}

	/// <summary>
	/// Builds rows in the order DoWork expects: the service row, then one row per locally stored
	/// cache in the order the helper returns them, then other directories. For example, two local
	/// caches give four rows.
	/// </summary>
	private void FillSource()
	{
		_source.Add(new Data
		{
			IsServiceCache = true,
			Caption = QuataVik.SME.Common.Resources.RowsLoadedInService,
			StateIcon = NoneIcon
		});
		_inLocalStoredCacheIds = Settings.CacheFunctionsService.CacheDefinitions.Values.Where((ICacheDefinition p) => p.StoreInLocalStorage).Select((ICacheDefinition p) => p.CacheId)
			.ToList();
		// The helper takes ids as strings, and each returned Code is converted back to short for
		// the row.
		foreach (CodeName item in SmartEnumHelper.GetSmartEnumCodeCaption(typeof(CacheIdSE), _inLocalStoredCacheIds.ConvertAll((short i) => i.ToString())))
		{
			_source.Add(new Data
			{
				CacheId = Convert.ToInt16(item.Code),
				Caption = item.Name,
				StateIcon = NoneIcon
			});
		}
		_source.Add(new Data
		{
			Caption = QuataVik.SME.Common.Resources.OtherDirectories,
			StateIcon = NoneIcon
		});
	}

	/// <summary>
	/// Ticks every 500 ms on the UI thread and shows the time since DoWork started.
	/// </summary>
	private void TimerEventHandler(object sender, EventArgs e)
	{
		try
		{
			TimeSpan timeSpan = DateTime.Now - _startDate;
			TimeTextBlock.Text = timeSpan.FormatHHMMSSOrMMSS(":");
		}
		catch (Exception ex)
		{
			Settings.ErrorHandler(ex, showMessage: true);
		}
	}

	/// <summary>
	/// If the formatter returns blank text, the row shows "00:00". RefreshRow is needed because
	/// Time does not notify the grid.
	/// </summary>
	private void PhaseTimerEventHandler(int i)
	{
		try
		{
			TimeSpan timeSpan = DateTime.Now - _phaseStartDate;
			_source[i].Time = timeSpan.FormatHHMMSSOrMMSS(":");
			if (string.IsNullOrWhiteSpace(_source[i].Time))
			{
				_source[i].Time = "00:00";
			}
            Caches.RefreshRow(i);
        }
		catch (Exception ex)
		{
			Settings.ErrorHandler(ex, showMessage: true);
		}
	}

	/// <summary>
	/// Both buttons are disabled so the worker cannot be started a second time, since
	/// RunWorkerAsync throws while it is busy.
	/// </summary>
	private void OkButton_Click(object sender, RoutedEventArgs e)
	{
		OkButton.IsEnabled = false;
		CancelButton.IsEnabled = false;
		_backgroundWorker.RunWorkerAsync();
	}

	private void HideCloseButton()
	{
		base.ControlBoxButtonSet = DevExpress.Xpf.Core.ControlBoxButtons.None;
	}
}
public class CacheProgress
{
	/// <summary>
	/// Phase names in display order. The index fields record positions because the optional
	/// download phase shifts later entries: with the file present the phases are 0 service, 1
	/// directories, 2 additional, 3 images; without it, download is 1 and the rest move to 2, 3 and
	/// 4.
	/// </summary>
	private readonly List<string> _phases = new List<string>();

	private readonly SQLiteStorageService _sqliteStorageService;

	private readonly IImagesService _imagesService;

	private readonly List<short> _inLocalStoredCacheIds;

	/// <summary>
	/// Checked once in the constructor; it decides whether the download phase is added and run.
	/// </summary>
	private readonly bool _localStorageFileExist;

	private int _indexRefreshCachesInService;

	private int _indexRefreshCachesInUI;

	private int _indexOtherData;

	private int _indexSqliteFile;

	private int _indexImages;

	private MultilineProgressWindow Progress { get; set; }

	public CacheProgress()
	{
		_sqliteStorageService = Settings.ServiceProvider.GetRequiredService<SQLiteStorageService>();
		// Set before ExistDatabase so the existence check uses the non-user-based storage
		// location.
		_sqliteStorageService.StoreInUserBasedLocalStorage = false;
		_imagesService = Settings.ServiceProvider.GetRequiredService<IImagesService>();
		_localStorageFileExist = _sqliteStorageService.ExistDatabase();
		_inLocalStoredCacheIds = Settings.CacheFunctionsService.CacheDefinitions.Values.Where((ICacheDefinition p) => p.StoreInLocalStorage).Select((ICacheDefinition p) => p.CacheId)
			.ToList();
	}

	/// <summary>
	/// Expects one call per instance, because phase names are appended to the shared list. The
	/// worker handler runs inside the dialog shown at the end.
	/// </summary>
	public void ShowMultilineProgressWindow()
	{
		_phases.Add(Resources.RowsLoadedInService);
		_indexRefreshCachesInService = 0;
		if (!_localStorageFileExist)
		{
			_phases.Add(Resources.DownloadFile);
			_indexSqliteFile = _phases.Count - 1;
		}
		_phases.Add(Resources.Directories);
		_indexRefreshCachesInUI = _phases.Count - 1;
		_phases.Add(Resources.AdditionalData);
		_indexOtherData = _phases.Count - 1;
		_phases.Add(Resources.Images);
		_indexImages = _phases.Count - 1;
		Progress = new MultilineProgressWindow
		{
			Title = Resources.LoadData
		};
		Progress.AbortButton.Visibility = Visibility.Collapsed;
		Progress.PreparePrimaryPhases(_phases);
		Progress.BackgroundWorkerDoWork += BackgroundWorkerDoWorkEventHandler;
		Progress.ShowDialogWithExceptionHandling();
	}

	private void BackgroundWorkerDoWorkEventHandler(object sender, DoWorkEventArgs e)
	{
		try
		{
			// Each phase is passed to ProcessPhase once when it starts and again after EndDate is
			// set, which gives Duration a value for the statistics calls.
			DPProgressPhase phase = new DPProgressPhase
			{
				Name = _phases[_indexRefreshCachesInService],
				DisableCancel = true,
				StartDate = DateTime.Now
			};
			Progress.ProcessPhase(phase);
			Settings.CacheFunctionsService.RefreshServiceCaches();
			if (!_localStorageFileExist)
			{
				DPProgressPhase sqliteFilePhase = new DPProgressPhase
				{
					Name = _phases[_indexSqliteFile],
					DisableCancel = true,
					StartDate = DateTime.Now
				};
				Progress.ProcessPhase(sqliteFilePhase);
				// Downloads the metadata file for the locally stored caches so the directories
				// phase below can load from it.
				_sqliteStorageService.SaveMetadataZipFileFromService(_inLocalStoredCacheIds);
				sqliteFilePhase.EndDate = DateTime.Now;
				Progress.ProcessPhase(sqliteFilePhase);
				CallsRecordingHelper.RecordCallDuration(new CallDurationStatisticStoreRequest(StatisticTypeSE.UICaches, "SQLiteFileDownload", null, sqliteFilePhase.Duration.Value));
			}
			DPProgressPhase cachesPhase = new DPProgressPhase
			{
				Name = _phases[_indexRefreshCachesInUI],
				DisableCancel = true,
				StartDate = DateTime.Now
			};
			Progress.ProcessPhase(cachesPhase);
			// For each local cache, the directories phase is renamed to that cache's caption. The
			// _phases entry is updated as well so that the next rename finds the phase by its
			// current name.
			if (_inLocalStoredCacheIds.Count > 0)
			{
				foreach (CodeName item in SmartEnumHelper.GetSmartEnumCodeCaption(typeof(CacheIdSE), _inLocalStoredCacheIds.Select((short i) => i.ToString()).ToList()))
				{
					Progress.ChangProcessPhaseName(_phases[_indexRefreshCachesInUI], item.Name);
					_phases[_indexRefreshCachesInUI] = item.Name;
					cachesPhase.Name = item.Name;
					_phases.Add(item.Name);
					ICacheFunctionsService cacheFunctionsService = Settings.CacheFunctionsService;
					string error;
					cacheFunctionsService.RefreshCache(out error, new List<short>(1)
					{
						Convert.ToInt16(item.Code)
					}, null, true, false);
					// A non-empty error aborts the remaining caches and phases through the catch
					// below.
					if (!string.IsNullOrWhiteSpace(error))
					{
						throw new ASException(error);
					}
				}
			}
			cachesPhase.EndDate = DateTime.Now;
			Progress.ProcessPhase(cachesPhase);
			// The duration recorded here covers every cache refreshed in the loop above.
			CallsRecordingHelper.RecordCallDuration(new CallDurationStatisticStoreRequest(StatisticTypeSE.UICaches, "LoadFromSQLite", null, cachesPhase.Duration.Value));
			DPProgressPhase otherDataPhase = new DPProgressPhase
			{
				Name = _phases[_indexOtherData],
				DisableCancel = true,
				StartDate = DateTime.Now
			};
			Progress.ProcessPhase(otherDataPhase);
			Settings.ParametersService.Refresh();
			Settings.UserAccessService.LoadAllPermissionsIfNecessary();
			otherDataPhase.EndDate = DateTime.Now;
			Progress.ProcessPhase(otherDataPhase);
			DPProgressPhase imagesPhase = new DPProgressPhase
			{
				Name = _phases[_indexImages],
				DisableCancel = true,
				StartDate = DateTime.Now
			};
			Progress.ProcessPhase(imagesPhase);
			// Images are saved only when the parameter allows it, but the phase is still timed and
			// recorded either way.
			if (Settings.ParametersService.StoreImagesLocal())
			{
				_imagesService.SaveItemsImages();
			}
			imagesPhase.EndDate = DateTime.Now;
			Progress.ProcessPhase(imagesPhase);
			CallsRecordingHelper.RecordCallDuration(new CallDurationStatisticStoreRequest(StatisticTypeSE.Images, "ImagesDownload", null, imagesPhase.Duration.Value));
		}
		catch (Exception ex)
		{
			// Any failure shows the message on the progress window's thread and then logs the user
			// out. The call is not awaited.
			Progress.Dispatcher.BeginInvoke((Action)delegate
			{
				MessageBox.Show(Resources.ErrorInLoadData + "\r\n" + ex.Message);
				Settings.HostingEnvironment.LogOut();
			});
		}
	}
}
/// <summary>
/// Holds one instance of each core cache, created with the service.
/// </summary>
public class CoreCacheService
{
	public BankCache Bank { get; } = new BankCache();


	public CurrencyCache Currency { get; } = new CurrencyCache();


	public TemplateCache Template { get; } = new TemplateCache();


	public CPACodeCache CPACode { get; } = new CPACodeCache();


	public UserCache User { get; } = new UserCache();


	public TreeCache Tree { get; } = new TreeCache();


	/// <summary>
	/// Starts empty here. Clear removes its entries but does not clear the TreeNodesCache objects
	/// themselves.
	/// </summary>
	public Dictionary<short, TreeNodesCache> TreeNodes { get; } = new Dictionary<short, TreeNodesCache>();


	public StringResourceCache StringResources { get; } = new StringResourceCache();


	public DocumentExtensionsCache DocumentExtensions { get; } = new DocumentExtensionsCache();


	public CurrentExchangeRatesCache CurrentExchangeRates { get; } = new CurrentExchangeRatesCache();


	public void Clear()
	{
		Bank.Clear();
		Currency.Clear();
		Template.Clear();
		CPACode.Clear();
		User.Clear();
		Tree.Clear();
		TreeNodes.Clear();
		StringResources.Clear();
		DocumentExtensions.Clear();
		CurrentExchangeRates.Clear();
	}
}
public class BankCache : CacheDefinition<BanksCacheRow, string>
{
	public override short CacheId => CacheIdSE.Banks.Value;

	public override bool StoreInLocalStorage => true;

	/// <summary>
	/// Looks up the bank by the key that LeftAlign(5) makes from the account. A blank account or a
	/// missing row returns "" with bankCode "", because GetItem is told not to throw.
	/// </summary>
	public string GetBankCaptionBySettlementAccount(string settlementAccount, out string bankCode)
	{
		string result = "";
		bankCode = "";
		if (!string.IsNullOrWhiteSpace(settlementAccount))
		{
			string code = settlementAccount.LeftAlign(5);
			BanksCacheRow item = GetItem(code, throwExceptionNotExits: false);
			if (item != null)
			{
				result = item.Name;
				bankCode = item.Code;
			}
		}
		return result;
	}
}
public class CPACodeCache : CacheDefinition<CPACodesCacheRow, string>
{
	public override bool StoreInLocalStorage => true;

	public override short CacheId => CacheIdSE.CPAClassifiers.Value;
}
public class CurrencyCache : CacheDefinition<CurrenciesCacheRow, string>
{
	public override short CacheId => CacheIdSE.Currencies.Value;

	public override bool StoreInLocalStorage => true;
}
public class CurrentExchangeRatesCache : CacheDefinition<CurrentExchangeRatesCacheRow, string>
{
	public override short CacheId => CacheIdSE.CurrentExchangeRates.Value;

	public override bool StoreInLocalStorage => true;
}
public class DocumentExtensionsCache : CacheDefinition<DocumentExtensionCacheRow, DocumentExtensionKey>
{
	public override short CacheId => CacheIdSE.DocumentExtensions.Value;

	/// <summary>
	/// Static and uses no cache data; it only forwards the type pair to ViewColumn.AddXMLColumns
	/// with the "DocumentExtension" argument.
	/// </summary>
	public static List<ViewColumn> GetDataViewColumns(short poTypeDef, short poType)
	{
		return ViewColumn.AddXMLColumns(poTypeDef, poType, "", "DocumentExtension");
	}
}
public class StringResourceCache : CacheDefinition<ResourcesCacheRow, string>
{
	public override short CacheId => CacheIdSE.StringResources.Value;
}
