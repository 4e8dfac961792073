/*
 * Keeps an in-memory copy of one server-side cache as rows indexed by key, and optionally by
 * integer id, and keeps it in step with the server through timestamps. The first read of
 * ItemsWithKeys triggers Refresh. That refresh may fill the dictionary from SQLite local storage,
 * asks the server whether the cache changed, and applies the returned deletions and merges to
 * memory and storage. The flat list and the id index are derived views, rebuilt lazily and dropped
 * after each change.
 */
using System.Collections.ObjectModel;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Caches;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Client;
using Microsoft.Extensions.DependencyInjection;

namespace QuataVik.SME.Core.UI.Services
{
	public class CacheDefinition<TRow, TKey> : ICacheDefinition
		where TRow : CacheRowBase<TKey>, new()
	{

		private Dictionary<int, TRow> _itemsById;
		protected Dictionary<TKey, TRow> _itemsByKey = new Dictionary<TKey, TRow>();

		private List<TRow> _items;
		protected bool _isLoadedAtLeastOnce;
		protected string _caption;

		public virtual short CacheId { get; }
		public virtual bool StoreInLocalStorage { get; }
		public virtual bool StoreInUserBasedLocalStorage { get; }
		protected virtual bool CacheAlsoWithId { get; }
		public byte[] TS { get; private set; }
		public byte[] GetTS()
		{
			return TS;
		}
		public byte[] RowsMaxTS { get; private set; } = TimeStamp.NewTS();
		public CacheDefinition() : base()
		{
			// CacheId is virtual, so this reads the subclass override to find the caption.
			_caption = SmartEnumHelper.GetSmartEnumRowCaption(typeof(CacheIdSE), CacheId.ToString());
		}
		public CacheDefinition(short cacheId, string caption)
		{
			// CacheId has no setter, so this value is seen only by subclasses that do not override
			// it, such as TreeNodesCache.
			this.CacheId = cacheId;
			this._caption = caption;
		}

		public void Refresh(bool checkChanging = true, bool ignoreDeleted = false) => InnerRefresh(checkChanging, ignoreDeleted, out List<TKey> _);

		protected virtual bool InnerRefresh(bool checkChanging, bool ignoreDeleted, out List<TKey> updatedKeys)
		{
			updatedKeys = new List<TKey>();
			List<CacheRequestRow> tsItems = null;
			var store = Settings.ServiceProvider.GetRequiredService<SQLiteStorageService>();
			store.StoreInUserBasedLocalStorage = StoreInUserBasedLocalStorage;
			// When offline with a local store, the server check is skipped so that rows come from
			// storage.
			if (checkChanging && Settings.IsOffline)
			{
				if (StoreInLocalStorage || StoreInUserBasedLocalStorage)
				{
					checkChanging = false;
				}
			}
			if (checkChanging)
			{
				var changedResult = Settings.CacheFunctionsService.GetChangedCaches([new ChangedCachesRequestRow(CacheId, TS)]);
				// An empty list means the server reports no change since TS. A null result falls
				// through to a full refresh.
				if (changedResult?.Count == 0)
				{
					_isLoadedAtLeastOnce = true;
					return false;
				}
			}
			// Memory is empty, so local storage is tried first. Each stored key and timestamp is
			// remembered for the request unless ignoreDeleted is set.
			if (_itemsByKey.Count == 0)
			{
				if (StoreInLocalStorage || StoreInUserBasedLocalStorage)
				{
					var lstFromStorage = store.GetCacheData(CacheId);
					if (lstFromStorage?.Count > 0)
					{
						TS = store.GetCacheTS(CacheId);
						tsItems = new List<CacheRequestRow>(lstFromStorage.Count);
						foreach (var el in lstFromStorage)
						{
							if (!ignoreDeleted)
							{
								tsItems.Add(new CacheRequestRow(el.KeyJSON, el.TS));
							}
							// Dictionary.Add throws if storage holds the same key twice.
							_itemsByKey.Add(System.Text.Json.JsonSerializer.Deserialize<TKey>(el.KeyJSON, JsonSerializerFactory.JsonOptions), System.Text.Json.JsonSerializer.Deserialize<TRow>(el.Value, JsonSerializerFactory.JsonOptions));

							RowsMaxTS = TimeStamp.Max(el.TS, RowsMaxTS);
						}
						_items?.Clear();
						_items = null;
						if (CacheAlsoWithId)
						{
							_itemsById?.Clear();
							_itemsById = null;
						}
						if (Settings.IsOffline)
						{
							_isLoadedAtLeastOnce = true;
							return false;
						}
						// The check repeats here because TS has just been loaded from storage.
						var changedResult = Settings.CacheFunctionsService.GetChangedCaches([new ChangedCachesRequestRow(CacheId, TS)]);
						if (changedResult?.Count == 0)
						{
							_isLoadedAtLeastOnce = true;
							return false;
						}
					}
					else if (Settings.IsOffline)
					{
						// Offline with nothing stored: the cache stays empty but counts as loaded.
						_isLoadedAtLeastOnce = true;
						return false;
					}
				}
			}
			else if (_itemsByKey.Count > 0 && !ignoreDeleted)
			{
				// Rows are already in memory, so each key and timestamp is sent with the request
				// unless ignoreDeleted is set.
				tsItems = new List<CacheRequestRow>(_itemsByKey.Count);
				tsItems.AddRange(_itemsByKey.Select(p => new CacheRequestRow(p.Value.KeyJSON, p.Value.TS)));
			}
			var cRequest = new CacheRequest()
			{
				TS = TS,
				CacheId = CacheId,
				TSItems = tsItems,
				RowsMaxTS = RowsMaxTS

			};
			if (!Settings.IsOffline)
			{
				var cResponse = Settings.CacheFunctionsService.Refresh<TRow>(cRequest);
				if (cResponse != null)
				{
					// The response is applied only when TS is unset, still equal to the fresh
					// NewTS value, or different from the server's. An equal TS leaves memory
					// untouched.
					if ((TS == null) || TS.SequenceEqual(TimeStamp.NewTS()) || !TS.SequenceEqual(cResponse.TS))
					{
						if (!ignoreDeleted)
						{
							// With ignoreDeleted the in-memory TS is kept, though the stored TS is
							// still updated below.
							TS = cResponse.TS;
						}
						RowsMaxTS = cResponse.RowsMaxTS;
						if (StoreInLocalStorage || StoreInUserBasedLocalStorage)
						{
							store.AddOrUpdateCacheTS(CacheId, cResponse.TS);
						}

						if (cResponse.Delete?.Count > 0)
						{
							foreach (var el in cResponse.Delete)
							{
								// Deleted keys are parsed with default JSON options, unlike stored
								// keys, which use JsonSerializerFactory.JsonOptions.
								_itemsByKey.Remove(System.Text.Json.JsonSerializer.Deserialize<TKey>(el, (System.Text.Json.JsonSerializerOptions)null));
							}
							if (StoreInLocalStorage || StoreInUserBasedLocalStorage)
							{
								store.DeleteCacheData(CacheId, cResponse.Delete);
							}
						}
						if (cResponse.Merge?.Count > 0)
						{
							foreach (var el in cResponse.Merge)
							{
								// Every merged key is reported, whether it was new or replaced.
								updatedKeys.Add(el.Key);
								if (_itemsByKey.TryAdd(el.Key, el))
								{
									if (CacheAlsoWithId & ignoreDeleted)
									{
										// When a new key arrives with ignoreDeleted, an existing
										// row with the same id but another key is dropped from
										// memory and storage.
										var prevRow = GetItemById(((CacheRowBase)(object)el).GetId());
										if ((prevRow != null) && (prevRow.KeyJSON != ((CacheRowBase)(object)el).KeyJSON))
										{
											_itemsByKey.Remove(prevRow.Key);
											if (StoreInLocalStorage || StoreInUserBasedLocalStorage)
											{
												store.DeleteCacheData(CacheId, [prevRow.KeyJSON]);
											}
										}
									}
								}
								else
								{
									_itemsByKey[el.Key] = el;
								}
							}
							if (StoreInLocalStorage || StoreInUserBasedLocalStorage)
							{
								store.AddOrUpdateCacheData(CacheId, cResponse.Merge);
							}
						}
						// Derived views are dropped so the next GetList or ItemsWithIds rebuilds
						// them from the updated dictionary.
						_items?.Clear();
						_items = null;
						if (CacheAlsoWithId)
						{
							_itemsById?.Clear();
							_itemsById = null;
						}
					}
				}

			}
			// Also reached when offline or when the server returned nothing. Either way, later
			// reads no longer trigger an automatic refresh.
			_isLoadedAtLeastOnce = true;
			return true;
		}
		public virtual IReadOnlyList<TRow> GetList(Func<TRow, bool> predicate = null)
		{
			// Without a predicate the cached list itself is returned. With one, the result is a
			// new filtered read-only copy holding the same row instances.
			if (_items == null)
			{
				_items = ItemsWithKeys.Values.ToList();
			}
			if (predicate == null)
			{
				return _items;
			}
			List<TRow> lst = new List<TRow>();
			lst.AddRange(_items.Where(predicate));
			return new ReadOnlyCollection<TRow>(lst);

		}
		public virtual List<TRow> GetClonedList(Func<TRow, bool> predicate = null) => GetList(predicate).Select(Clone).ToList();
		private static TRow Clone(TRow sourceRow)
		{
			// Copies each public readable and writable property of the row's runtime type into a
			// new TRow. Property values are shared, not deep-copied.
			TRow result = new TRow();
			System.Reflection.PropertyInfo[] properties = sourceRow.GetType().GetProperties();
			foreach (var el in properties)
			{
				if (el.CanRead && el.CanWrite)
				{
					el.SetValue(result, el.GetValue(sourceRow, null), null);
				}
			}
			return result;
		}
		public IReadOnlyDictionary<int, TRow> ItemsWithIds
		{
			get
			{
				// Without CacheAlsoWithId there is no id index and this throws, so GetItemById
				// works only for such caches.
				if (CacheAlsoWithId)
				{
					if (_itemsById == null)
					{
						_itemsById = GetList().ToDictionary(p => ((CacheRowBase)(object)p).GetId(), p => p);
					}
					return _itemsById;
				}
				else
				{
					throw new NotImplementedException();
				}
			}
		}
		public IReadOnlyDictionary<TKey, TRow> ItemsWithKeys
		{
			get
			{
				// The first access runs a checked Refresh. Later reads return the dictionary as it
				// stands until Clear resets the flag.
				if (!_isLoadedAtLeastOnce)
				{
					Refresh();
				}
				return _itemsByKey;
			}
		}

		public TRow GetItem(TKey key, bool throwExceptionNotExits = false)
		{
			TRow result = null;
			TKey strkey = key;
			if (key != null)
			{

				// String keys are trimmed before lookup, so " A01 " finds "A01". With
				// throwExceptionNotExits, a blank key raises FieldIsEmpty.
				if (key is string skey)
				{
					var trimKey = skey.Trim();
					if (throwExceptionNotExits && string.IsNullOrWhiteSpace(trimKey))
					{
						throw new RESTException(string.Format(Resources.FieldIsEmpty, _caption));
					}
					if (!string.Equals(skey, trimKey, StringComparison.Ordinal))
					{
						strkey = (TKey)(object)trimKey;
					}
				}
				ItemsWithKeys.TryGetValue(strkey, out result);
			}
			if ((result == null) && throwExceptionNotExits)
			{
				// Primitive and string keys get a message naming the code and caption, with error
				// code 20004. Other key types report only the key text.
				if (typeof(TKey).IsPrimitive || (typeof(TKey) == typeof(string)))
				{
					throw new ASException(string.Format(Resources.ElemWithCodeNotExists, strkey?.ToString(), _caption)) { ErrorCode = 20004 };
				}
				else
				{
					throw new ASException(key?.ToString());
				}
			}
			return result;
		}
		public TRow GetItemById(int id, bool throwExceptionNotExits = false)
		{
			ItemsWithIds.TryGetValue(id, out TRow result);
			if ((result == null) && throwExceptionNotExits)
			{
				throw new ASException(string.Format(Resources.ElemWithISNNotExists, id.ToString(), _caption));
			}
			return result;
		}
		public string GetItemName(string key)
		{
			if (typeof(TKey).IsPrimitive || (typeof(TKey) == typeof(string)))
			{
				// The string is converted to TKey, so "42" becomes int 42 for an int-keyed cache.
				// Name is returned only when the row derives from CacheRowBaseWithName.
				var key1 = (TKey)Convert.ChangeType(key, typeof(TKey));
				var res = GetItem(key1, false);
				return (res as CacheRowBaseWithName<TKey>)?.Name;
			}
			else
			{
				return null;
			}
		}
		public virtual void Clear()
		{
			// Resets everything, including the loaded flag, so the next ItemsWithKeys read
			// reloads. RowsMaxTS becomes null here rather than NewTS.
			TS = null;
			RowsMaxTS = null;
			_itemsByKey?.Clear();
			if (CacheAlsoWithId)
			{
				_itemsById?.Clear();
				_itemsById = null;
			}
			_items?.Clear();
			_items = null;
			_isLoadedAtLeastOnce = false;
		}
		protected object ExtensionUIResolverFunction(DirectoryExtensionValuesCacheRow cacheRow, string fieldName)
		{
			if (cacheRow == null)
			{
				return null;
			}
			int pos;
			// For a field such as Region_TreeNodeName_X, the code stored under Region is looked up
			// among the nodes of tree X and its name is returned. An unknown tree id throws.
			pos = fieldName.IndexOf("_TreeNodeName_");
			if (pos >= 0)
			{
				var editName = fieldName.Substring(0, pos);
				var code = cacheRow.Values.FirstOrDefault(p => p.Key == editName).Value;
				if (!string.IsNullOrWhiteSpace(code))
				{
					return ((TreeNodesCache)Settings.CoreCacheService.Tree.GetItem(fieldName.Substring(pos + "_TreeNodeName_".Length), true).TreeNodeCache).GetItem(code)?.Name;
				}
				return null;
			}
			var treeFieldName = "_DropDownName_";
			// For Region_DropDownName_12, the code under Region is resolved through the cache
			// whose id is 12, so the suffix must parse as a short.
			pos = fieldName.IndexOf(treeFieldName);
			if (pos >= 0)
			{
				var editName = fieldName.Substring(0, pos);
				var code = cacheRow.Values.FirstOrDefault(p => p.Key == editName).Value;
				if (!string.IsNullOrWhiteSpace(code))
				{
					return Settings.CacheFunctionsService.CacheDefinitions[Convert.ToInt16(fieldName.Substring(pos + treeFieldName.Length))].GetItemName(code);
				}
				return null;
			}
			// Any other field name returns the raw stored value.
			return cacheRow.Values.FirstOrDefault(p => p.Key == fieldName).Value;
		}
	}
}
