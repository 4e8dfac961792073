/*
 * Request and response shapes for database administration calls: switching operational state with
 * a log comment, integrity checks over a list of short element codes that return errors grouped
 * under headers, indexing, upgrading to a named version, and a UI version lookup. The indexer and
 * upgrade responses carry no data.
 */
namespace QuataVik.SME.Common.Models.AppManager;

public class ChangeDbStateRequest
{
    public bool Operational { get; set; }
    public string? LogComment { get; set; }
}
  
public class DBCheckIntegrityRequest
{
    public List<Int16> Elements { get; set; } = new();
}
 
public class DBCheckIntegrityResponse
{
    public List<GrouppedErrors> ErrorMessages { get; set; } = new();
}
  
public class GrouppedErrors
{
    public string? Header { get; set; }
    public List<string> Errors { get; set; } = new();
    public GrouppedErrors() { }
    public GrouppedErrors(string header) => Header = header;
}
  
public class DBIndexerRequest
{
    public bool DeleteSpecSymbols { get; set; }
}
  
public class DBIndexerResponse
{ }
  
public class DBUpgradeRequest
{
    public string? Version { get; set; }
}
  
public class DBUpgradeResponse
{ }

public class UIVersionRequest
{
    public string? IdToken      { get; set; }
    public int DbId             { get; set; }
}

public class UIVersionResponse
{
    public string? Version      { get; set; }
}
