/*
 * Supplies a non-generic provider over ExtendableRow rows with untyped parameters; reading its
 * Name always throws NotSupportedException.
 */
namespace QuataVik.SME.Client.Data
{
    public class DataProvider : DataProvider<ExtendableRow, object>
    {
        public override string Name => throw new NotSupportedException();
        public DataProvider(ApiClient client) : base(client)
        {
        }
    }
}
