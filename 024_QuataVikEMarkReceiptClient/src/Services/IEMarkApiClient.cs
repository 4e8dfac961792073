using System;
using System.Threading;
using System.Threading.Tasks;
using QuataVik.EMarkReceiptClient.Models;

namespace QuataVik.EMarkReceiptClient.Services
{
  /// <summary>
  /// Every response type is nullable, so callers must handle a null result from each call.
  /// </summary>
  public interface IEMarkApiClient
  {
    /// <summary>
    /// Получение кода активации
    /// </summary>
    Task<DatamatrixResponse?> GetDatamatrixAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Проверка активации
    /// </summary>
    Task<ActivationStatusResponse?> CheckActivationAsync(bool updateTokens = true, CancellationToken cancellationToken = default);

    /// <summary>
    /// Получение refresh token
    /// </summary>
    Task<RefreshTokenResponse?> GetRefreshTokenAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Загрузка метаданных
    /// </summary>
    Task<bool> UploadMetadataAsync(Guid id, string name, byte[] iconBytes, string iconName, CancellationToken cancellationToken = default);

    /// <summary>
    /// Печать чека
    /// </summary>
    Task<PrintResponse?> PrintAsync(PrintRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Чтение чека по ID
    /// </summary>
    Task<GetReceiptResponse?> GetReceiptAsync(GetReceiptRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Чтение чека по коду идентификации
    /// </summary>
    Task<FindReceiptByCodeResponse?> FindReceiptByCodeAsync(FindReceiptByCodeRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Возврат чека
    /// </summary>
    Task<ReturnReceiptResponse?> ReturnReceiptAsync(ReturnReceiptRequest request, CancellationToken cancellationToken = default);
  }
}
