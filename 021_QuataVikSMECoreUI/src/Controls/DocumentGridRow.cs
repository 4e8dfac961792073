using System.Reflection.Emit;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Grid;
using DevExpress.XtraEditors.DXErrorProvider;

namespace QuataVik.SME.Core.UI.Controls;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QuataVik.SME.Core.UI.PersistableObject;

/// <summary>
/// Тип класса документов объекта парт
/// </summary>
public class DocumentGridRow : ObservableObject, IDXDataErrorInfo
{
	/// <summary>
	/// Описание валидаторов свойств
	/// </summary>
	private readonly ValidatorsDescription _validatorsDescription;

	/// <summary>
	/// Cached validation results
	/// </summary>
	private PropertyValidatorCache[] _validatorsCache;

	/// <summary>
	/// Doc identifier
	/// </summary>
	protected Guid? DocISN { get; }

	/// <summary>
	/// DocWindow instance
	/// </summary>
	public IPOWindowInfo DocWindow
	{
		get
		{
			if (DocISN is not null && DocISN != Guid.Empty)
			{
				// Throws if the window was never added or has since been removed by
				// RemoveDocWindow; a null or empty DocISN yields null instead.
				return _allDocWindows[(Guid)DocISN];
			}

			return null;
		}
	}

	/// <summary>
	/// Remove DocWindow from all docWindows
	/// </summary>
	/// <param name="docISN">Doc identifier</param>
	public static void RemoveDocWindow(Guid docISN)
	{
		_allDocWindows.Remove(docISN);
	}

	/// <summary>
	/// Refresh DocWindow in all docWindows
	/// </summary>
	/// <param name="docWindow">DocWindow instance</param>
	public static void RefreshDocWindow(IPOWindowInfo docWindow)
	{
		// Only replaces a window that is already tracked; an unknown window is not added here.
		if (_allDocWindows.ContainsKey(docWindow.POISN()))
		{
			_allDocWindows[docWindow.POISN()] = docWindow;
		}
	}

	/// <summary>
	/// Get cached validation results
	/// </summary>
	private PropertyValidatorCache[] ValidatorsCache
	{
		get
		{
			if (_validatorsDescription.CacheValidationResults && _validatorsDescription.Validators != null)
			{
				// Rebuilt when the registered property count changes, so a row created before
				// extra validators were registered still gets one slot per index.
				if (_validatorsCache == null || _validatorsCache.Length != _validatorsDescription.Validators.Values.Count)
				{
					SetValidationCache();
				}
			}

			return _validatorsCache;
		}

		set { _validatorsCache = value; }
	}

	/// <summary>
	/// Признак присутствия ошибки валидации
	/// </summary>
	public bool? HasValidationError { get; private set; }

	/// <summary>
	/// Текст ошибки
	/// </summary>
	public string ValidationErrorMessage { get; private set; }

	/// <summary>
	/// Instance of <see cref="DocumentGridRow"/>
	/// </summary>
	public DocumentGridRow()
	{
		// Unlocked fast path: the per-type description is looked up first, and the lock is only
		// taken when this row type has none yet.
		if (Validators.TryGetValue(GetType(), out var validatorsDescription))
		{
			_validatorsDescription = validatorsDescription;
			return;
		}

		lock (Validators)
		{
			// Checked again under the lock so that two rows of the same new type built at once
			// share one description rather than both adding it.
			if (Validators.TryGetValue(GetType(), out validatorsDescription))
			{
				_validatorsDescription = validatorsDescription;
				return;
			}

			// A type with no registered validators gets an empty description whose Validators
			// stays null, so Validate goes straight to OnValidate.
			_validatorsDescription = new ValidatorsDescription();
			Validators.Add(GetType(), _validatorsDescription);
		}
	}

	/// <summary>
	/// Instance of <see cref="DocumentGridRow"/>
	/// </summary>
	public DocumentGridRow(IPOWindowInfo docWindow)
		: this()
	{
		// The window is keyed by its POISN; TryAdd keeps the first window stored under that key.
		DocISN = docWindow.POISN();

		if (DocISN != null && DocISN != Guid.Empty)
		{
			_allDocWindows.TryAdd(docWindow.POISN(), docWindow);
		}
	}

	/// <summary>
	/// Валидатор валидации свойств
	/// Каждый раз, заходя в компонент, регистрируйте нужные вам валидаторы
	/// </summary>
	/// <param name="type">Целевой тип объекта</param>
	/// <param name="cacheValidationResults">Кэшировать результаты работы валидатора</param>
	/// <param name="validators">Словарь валидаторов. Key-Имя валидируемого свойства; Value-действие, выполняющееся при срабатывании валидатора;</param>
	protected static void RegisterPropertyValidators(Type type, bool cacheValidationResults,
		Dictionary<string, Action<DocumentGridRow, ErrorInfo>> validators)
	{
		if (validators is null)
		{
			throw new ArgumentNullException(nameof(validators), $"Property validators dictionary must not be null");
		}

		// When the type already has a description, new actions for a known property are appended
		// to its list, and the cache flag passed in is ignored.
		if (Validators.TryGetValue(type, out var description))
		{
			var maxIndex = 0;
			foreach (var validator in validators)
			{
				if (description.Validators.TryGetValue(validator.Key, out var pair))
				{
					pair.Actions.Add(validator.Value);
					continue;
				}

				if (maxIndex == 0)
				{
					// New properties are numbered after the highest current index; with existing
					// indices 0 and 1, the next two properties get 2 and 3.
					maxIndex = description.Validators.Values.Max(p => p.Index);
				}

				description.Validators.Add(validator.Key, new ValidatorIndexPair
				{
					Index = ++maxIndex,
					Actions = [validator.Value]
				});
			}
		}
		else
		{
			// A first registration numbers properties from zero in dictionary order, so indices
			// double as positions in the cache array.
			var index = 0;
			Validators.Add(type, new ValidatorsDescription
			{
				CacheValidationResults = cacheValidationResults,
				Validators = validators.ToDictionary(v => v.Key, v => new ValidatorIndexPair()
				{
					Index = index++,
					Actions = [v.Value]
				})
			});
		}
	}

	/// <summary>
	/// Установка кэша по валидаторам
	/// </summary>
	private void SetValidationCache()
	{
		// Every slot starts with ForceValidation set, so each validator runs once before its
		// cached result is used.
		_validatorsCache =
			new PropertyValidatorCache[_validatorsDescription.Validators.Count];
		foreach (var validator in _validatorsDescription.Validators)
		{
			_validatorsCache[validator.Value.Index] = new PropertyValidatorCache
			{
				ErrorType = ErrorType.Default,
				Message = string.Empty,
				ForceValidation = true
			};
		}
	}

	/// <summary>
	/// Сохранить результат валидации в кэш
	/// </summary>
	/// <param name="index">Позиция</param>
	/// <param name="message">Текст ошибки</param>
	/// <param name="errorType">Тип ошибки</param>
	private void CacheValidationResult(int index, string message, ErrorType errorType)
	{
		// Clearing ForceValidation makes later calls return this stored result until one of the
		// ResetForceValidationBit overloads is called.
		ValidatorsCache[index].ForceValidation = false;
		ValidatorsCache[index].ErrorType = errorType;
		ValidatorsCache[index].Message = message;
	}

	/// <summary>
	/// Сброс бита выполнения валидации, чтобы заново выполнить валидатор в компоненте внутри
	/// </summary>
	public void ResetForceValidationBit()
	{
		if (_validatorsDescription.CacheValidationResults)
		{
			for (var i = 0; i < ValidatorsCache.Length; i++)
			{
				ValidatorsCache[i].ForceValidation = true;
				ValidatorsCache[i].ErrorType = ErrorType.Default;
				ValidatorsCache[i].Message = string.Empty;
			}
		}
	}

	/// <summary>
	/// Сброс бита выполнения валидации, чтобы заново выполнить валидатор в компоненте внутри, для конкретного свойства
	/// </summary>
	/// <param name="property">Имя свойства</param>
	public void ResetForceValidationBit(string property)
	{
		if (_validatorsDescription.CacheValidationResults)
		{
			ResetForceValidationBitForOneProperty(property);
		}
	}

	/// <summary>
	/// Сброс бита выполнения валидации, чтобы заново выполнить валидатор в компоненте внутри, для конкретного свойства
	/// </summary>
	/// <param name="properties">Имена свойств</param>
	public void ResetForceValidationBit(params string[] properties)
	{
		if (_validatorsDescription.CacheValidationResults)
		{
			foreach (var property in properties)
			{
				ResetForceValidationBitForOneProperty(property);
			}
		}
	}

	/// <summary>
	/// Сброс бита выполнения валидации, чтобы заново выполнить валидатор в компоненте внутри, для конкретного свойства
	/// </summary>
	/// <param name="property">Имя свойства</param>
	private void ResetForceValidationBitForOneProperty(string property)
	{
		// Names with no registered validator are ignored.
		if (_validatorsDescription.Validators.TryGetValue(property, out var pair))
		{
			ValidatorsCache[pair.Index].ForceValidation = true;
			ValidatorsCache[pair.Index].ErrorType = ErrorType.Default;
			ValidatorsCache[pair.Index].Message = string.Empty;
		}
	}

	/// <summary>
	/// Выполняет валидацию, по переданному типу.
	/// </summary>
	/// <param name="info">Объект класса ErrorInfo, в него записываются текст и тип ошибки.</param>
	public void Validate(ErrorInfo info)
	{
		// Results are reset on each call, so they reflect only the latest validation.
		HasValidationError = false;
		ValidationErrorMessage = "";

		if (_validatorsDescription.Validators != null)
		{
			foreach (var pair in _validatorsDescription.Validators.Values)
			{
				var force = true;

				if (_validatorsDescription.CacheValidationResults)
				{
					var cache = ValidatorsCache[pair.Index];

					force = cache.ForceValidation;

					// A cached critical error stops validation at once, without running the
					// remaining validators or OnValidate.
					if (!force && cache.ErrorType == ErrorType.Critical)
					{
						info.ErrorType = cache.ErrorType;
						info.ErrorText = cache.Message;

						HasValidationError = true;
						ValidationErrorMessage = info.ErrorText;
						return;
					}
				}

				if (force)
				{
					try
					{
						foreach (var action in pair.Actions)
						{
							// Once an action reports a critical error, the rest of this property's
							// actions are skipped.
							if (info.ErrorType != ErrorType.Critical)
							{
								action(this, info);
							}
						}

						if (_validatorsDescription.CacheValidationResults)
						{
							CacheValidationResult(pair.Index, info.ErrorText, info.ErrorType);
						}

						if (info.ErrorType == ErrorType.Critical)
						{
							HasValidationError = true;
							ValidationErrorMessage = info.ErrorText;
							return;
						}

						// A non-critical result is cleared before the next property, so a warning
						// from one validator does not reach the next or OnValidate.
						info.ErrorType = ErrorType.Default;
						info.ErrorText = string.Empty;
					}
					catch (Exception ex)
					{
						// An exception from a validator is reported as a critical error with the
						// exception message and, when caching is on, is cached like any other
						// result.
						HasValidationError = true;
						info.ErrorType = ErrorType.Critical;
						info.ErrorText = ex.Message;

						ValidationErrorMessage = info.ErrorText;

						if (_validatorsDescription.CacheValidationResults)
						{
							CacheValidationResult(pair.Index, info.ErrorText, info.ErrorType);
						}

						return;
					}
				}
			}
		}

		try
		{
			// Row-level validation runs only after every property validator has passed without a
			// critical error.
			OnValidate(info);
			HasValidationError = info.ErrorType == ErrorType.Critical;
			ValidationErrorMessage = info.ErrorText;
		}
		catch (Exception ex)
		{
			HasValidationError = true;
			info.ErrorType = ErrorType.Critical;
			info.ErrorText = ex.Message;

			ValidationErrorMessage = info.ErrorText;
		}
	}

	/// <summary>
	/// Выполняет проверку свойств строки перед сохранением строки без получения ответа
	/// </summary>
	public void ValidateWithoutResponse()
	{
		Validate(new ErrorInfo());
	}

	/// <summary>
	/// Метод переопределения типовой валидации строки. Используется переопределением в наследуемом классе
	/// </summary>
	/// <param name="info"></param>
	protected virtual void OnValidate(ErrorInfo info)
	{
	}

	/// <summary>
	/// Копирует значения открытых свойств, доступных для чтения и записи, в объект назначения.
	/// </summary>
	/// <param name="destination"></param>
	public virtual void Clone(object destination)
	{
		// Properties are taken from the destination type and read from this row, so the
		// destination must not declare readable and writable properties that this row lacks.
		var sourceProperties = destination.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);

		foreach (var property in sourceProperties)
		{
			if (property.CanRead && property.CanWrite)
			{
				property.SetValue(destination, property.GetValue(this, null), null);
			}
		}
	}

	/// <summary>
	/// Получить ошибку валидации
	/// </summary>
	/// <param name="info">Информация об ошибки</param>
	public void GetError(ErrorInfo info)
	{
		Validate(info);
	}

	/// <summary>
	/// Получить результат валидатора
	/// </summary>
	/// <param name="propertyName">Имя свойства</param>
	/// <param name="info">Объект класса ErrorInfo</param>
	public void GetPropertyError(string propertyName, ErrorInfo info)
	{
		if (_validatorsDescription.Validators != null &&
			_validatorsDescription.Validators.TryGetValue(propertyName, out var pair))
		{
			if (_validatorsDescription.CacheValidationResults)
			{
				var cache = ValidatorsCache[pair.Index];

				// A cached result is returned without running the actions, whatever its error
				// type.
				if (!cache.ForceValidation)
				{
					info.ErrorType = cache.ErrorType;
					info.ErrorText = cache.Message;
					return;
				}
			}

			try
			{
				foreach (var action in pair.Actions)
				{
					if (info.ErrorType != ErrorType.Critical)
					{
						action(this, info);
					}
				}
			}
			catch (Exception ex)
			{
				info.ErrorType = ErrorType.Critical;
				info.ErrorText = ex.Message;
			}

			if (_validatorsDescription.CacheValidationResults)
			{
				CacheValidationResult(pair.Index, info.ErrorText, info.ErrorType);
			}
		}
	}

	/// <summary>
	/// A struct, so the cache array holds the values themselves and each slot is changed in place
	/// through the indexer.
	/// </summary>
	private struct PropertyValidatorCache
	{
		internal ErrorType ErrorType { get; set; }

		internal string Message { get; set; }

		internal bool ForceValidation { get; set; }
	}

	public class ValidatorIndexPair
	{
		public int Index { get; set; }

		public List<Action<DocumentGridRow, ErrorInfo>> Actions { get; set; }
	}

	public class ValidatorsDescription
	{
		public bool IsCoreAdded { get; set; }

		public bool CacheValidationResults { get; set; }

		public Dictionary<string, ValidatorIndexPair> Validators { get; set; }
	}

	/// <summary>
	/// Dictionary of all doc windows
	/// </summary>
	protected static readonly Dictionary<Guid, IPOWindowInfo> _allDocWindows = new();

	/// <summary>
	/// Shared by all row instances and keyed by the concrete row type; registration itself takes no
	/// lock.
	/// </summary>
	public static readonly Dictionary<Type, ValidatorsDescription> Validators = new();

	/// <summary>
	/// Per row type: a property and the properties whose cached validation its change drops, from the
	/// [NotifyPropertyChangedForValidation], [NotifyForceValidation] and [NotifyPropertyValidation]
	/// fields of the row.
	/// </summary>
	private static readonly ConcurrentDictionary<Type, Dictionary<string, string[]>> _validationDependents = new();

	protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
	{
		base.OnPropertyChanged(e);
		var dependents = _validationDependents.GetOrAdd(GetType(), type => type
			.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
			.Where(f => f.IsDefined(typeof(NotifyPropertyChangedForValidationAttribute)) || f.IsDefined(typeof(NotifyForceValidationAttribute))
				|| f.IsDefined(typeof(NotifyPropertyValidationAttribute)))
			.ToDictionary(f => ObservablePropertyName(f.Name), f => (f.GetCustomAttribute<NotifyPropertyChangedForValidationAttribute>()?.Properties ?? [])
				.Prepend(ObservablePropertyName(f.Name)).ToArray()));
		if (e.PropertyName != null && dependents.TryGetValue(e.PropertyName, out var properties))
		{
			ResetForceValidationBit(properties);
		}
	}

	/// <summary>
	/// The property name the [ObservableProperty] generator gives a field: "_code" -> "Code".
	/// </summary>
	private static string ObservablePropertyName(string fieldName)
	{
		var name = fieldName.StartsWith("m_") ? fieldName[2..] : fieldName.TrimStart('_');
		return char.ToUpperInvariant(name[0]) + name[1..];
	}
}

/// <summary>
/// On an [ObservableProperty] field of a <see cref="DocumentGridRow"/>: a change of the property drops
/// its cached validation result and those of the properties named, so they are validated again.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class NotifyPropertyChangedForValidationAttribute(params string[] properties) : Attribute
{
	public string[] Properties { get; } = properties;
}

/// <summary>
/// On an [ObservableProperty] field of a <see cref="DocumentGridRow"/>: the property is validated again
/// after each change (its cached validation result is dropped).
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class NotifyForceValidationAttribute : Attribute { }

/// <summary>
/// On an [ObservableProperty] field of a <see cref="DocumentGridRow"/>: a change of the property is
/// validated (its cached validation result is dropped).
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class NotifyPropertyValidationAttribute : Attribute { }
