/*
 * Numbers referenced object kinds from 1; Navigator equals Document (2), so the two cannot be told
 * apart by value.
 */
namespace QuataVik.SME.Common.Enums;

public enum NavigationCommandRefObjectType
{
  DataProvider = 1,
  Document,
  Directory,
  TreeNodesDataProvider,
  Navigator = Document
}
