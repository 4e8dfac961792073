using QuataVik.SME.Common.Enums;

namespace QuataVik.SME.Common.Models.Job;

/// <summary>
/// Details and Duration are read-only, so implementers fill or compute them themselves.
/// </summary>
public interface IProgressBase
{
  /// <summary>
  /// Состояние выполнения
  /// </summary>
  JobState State { get; set; }

  /// <summary>
  /// Состояние выполнения (в строковом виде)
  /// </summary>
  string StateName { get; set; }

  /// <summary>
  /// Дата выполнения начала
  /// </summary>
  DateTime? StartDate { get; set; }

  /// <summary>
  /// Дата выполнения завершения
  /// </summary>
  DateTime? EndDate { get; set; }

  /// <summary>
  /// Ссылка на информацию о выполнении
  /// </summary>
  List<ProgressPhaseBase> Details { get; }

  /// <summary>
  /// Длительность выполнения
  /// </summary>
  double? Duration { get; }
}
