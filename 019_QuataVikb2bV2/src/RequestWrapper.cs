namespace QuataVik.b2b.V2;

/// <summary>
/// Request body that carries a single value, such as the id list of a FilteredByIds route.
/// </summary>
public class RequestWrapper<T>
{
    public RequestWrapper(T data)
    {
        Data = data;
    }

    public T Data { get; set; }
}
