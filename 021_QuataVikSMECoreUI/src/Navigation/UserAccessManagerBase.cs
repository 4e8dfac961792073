/*
 * Holds the navigation trees a user may reach, keyed by subsystem id, and converts user workplace
 * (AWP) definitions between that tree form and XML. BuildUserAWP loads a named workplace through
 * the registered IAWPService and converts its AWPTreeNode tree into AsNavigationTreeNode entries
 * under a root with command 5000. It then registers that root under subsystem 100.
 * ExportAWPMetaData goes the other way: it writes a navigation subtree as an AWP element, turning
 * captions into resource ids where the dictionary knows the text. Command names are mapped by the
 * virtual GetCommandName and GetCommandByName, and access checks go to Settings.UserAccessService
 * unless they are turned off at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI.MetaData;
using Environment = QuataVik.SME.Core.UI.MetaData.Environment;
using System.Xml;
using System.Xml.Schema;
using System.Reflection.Emit;
using QuataVik.SME.Client;
using System.Drawing;
using Microsoft.Extensions.DependencyInjection;

namespace QuataVik.SME.Core.UI.Navigation
{
    public partial class UserAccessManagerBase
    {
        /// <summary>
        /// Права доступа сотрудника к подсистемам и командам
        /// </summary>
        protected Dictionary<short, AsNavigationTreeNode> SubSystemRoots { get; set; }
        /// <summary>
        /// Starts empty like SubSystemRoots and is exposed through MainPageAccessTree.
        /// </summary>
        protected Dictionary<short, AsNavigationTreeNode> MainPageSubSysRoots { get; set; }
        /// <summary>
        /// Признак, показывающий, нужно-ли проверять права доступа
        /// </summary>
        protected readonly bool _checkAccess;
        protected const string _docUri = "doc_16.svg";
        /// <summary>
        /// The localised icon names are chosen once per instance from LanguageService.IsArmenian,
        /// so a language change after construction does not alter them. The const names have one
        /// form for every language.
        /// </summary>
        protected string _docUriNew = global::QuataVik.SME.Common.LanguageService.IsArmenian ? "doc_new_16_new.svg" : "doc_new_16_new_en.svg";
        protected const string _newDocUri = "doc_new_16.svg";
        protected const string _newDocInvoiceUri = "invoice_new_16.svg";
        protected const string _reportUri = "report_16.svg";
        protected string _newReportUri = global::QuataVik.SME.Common.LanguageService.IsArmenian ? "report_16_new.svg" : "report_16_new_en.svg";
        protected const string _journalUri = "journal_16.svg";
        protected string _newJournalUri = global::QuataVik.SME.Common.LanguageService.IsArmenian ? "journal_16_new.svg" : "journal_16_new_en.svg";
        protected const string _folderUri = "table_16.svg";
        protected string _newFolderUri = global::QuataVik.SME.Common.LanguageService.IsArmenian ? "table_16_new.svg" : "table_16_new_en.svg";
        protected const string _redFolderUri = "table_red_16.svg";
        protected string _newRedFolderUri = global::QuataVik.SME.Common.LanguageService.IsArmenian ? "table_red_16_new.svg" : "table_red_16_new_en.svg";
        protected const string _cloudRedUri = "cloud_16_red.svg";
        protected const string _cloudUpdateUri = "cloud_update_16.svg";
        protected const string _excelUri = "doc_export_excel_16.svg";
        protected const string _wordUri = "doc_export_word_16.svg";
        protected const string _dashBoardUri = "Analysis_16.svg";
        protected const string _othersUri = "action_16.svg";
        protected string _newOthersUri = global::QuataVik.SME.Common.LanguageService.IsArmenian ? "action_16_new.svg" : "action_16_new_en.svg";
        protected const string _importDataUri = "Import_16.svg";
        protected const string _calendarAlertUri = "calendar_alert_16.svg";
        protected const string _cloudUri = "table_cloud_16.svg";
        protected const string _userAWPUri32 = "user_32.svg";
        protected const string _xMLUri = "doc_export_xml_16.svg";
        protected const string _layOutUri = "layout_icon16.svg";

        private const short _userAWPSubSystemId = 100;

        /// <summary>
        /// With checkAccess false, every subsystem is reported accessible and node-level checks are
        /// switched off.
        /// </summary>
        public UserAccessManagerBase(bool checkAccess = true)
        {
            _checkAccess = checkAccess;
            SubSystemRoots = new Dictionary<short, AsNavigationTreeNode>();
            MainPageSubSysRoots = new Dictionary<short, AsNavigationTreeNode>();
        }

        /// <summary>
        /// Справочник доступных подсистем с правами
        /// </summary>
        public Dictionary<short, AsNavigationTreeNode> AccessTree
        {
            get { return SubSystemRoots; }
        }

        /// <summary>
        /// Matches on each root's Command, not on the dictionary key, and returns null when no root
        /// matches.
        /// </summary>
        public AsNavigationTreeNode GetSubSysTree(short cmd)
        {
            return AccessTree.Values.FirstOrDefault(p => p.Command == cmd);
        }

        public Dictionary<short, AsNavigationTreeNode> MainPageAccessTree
        {
            get { return MainPageSubSysRoots; }
        }

        /// <summary>
        /// Определяет, доступна-ли подсистема пользователю
        /// </summary>
        protected bool IsSubsystemAccessible(short subsystemId, out bool checkNodeAccess)
        {
            if (_checkAccess)
            {
                return Settings.UserAccessService.IsSubsystemAccessible(subsystemId, out checkNodeAccess);
            }
            // checkNodeAccess is an out parameter, so it must be assigned on this path too; false
            // means no per-node checks.
            checkNodeAccess = false;
            return true;
        }

        /// <summary>
        /// SubSystemRoots.Add throws ArgumentException if subsystem 100 is already present, so a
        /// second build on the same manager fails.
        /// </summary>
        public void BuildUserAWP(string name)
        {
            // GetRequiredService throws InvalidOperationException when no IAWPService is
            // registered.
            var awpService = Settings.ServiceProvider.GetRequiredService<IAWPService>();
            var res = awpService.Load(name);
            if (res != null)
            {
                // Workplace commands are offset from 5000: the root uses 5000 itself, and each
                // group uses 5000 plus its node Id.
                AsNavigationTreeNode navTreeNode = new AsNavigationTreeNode(5000, Resources.UserAWP, _userAWPUri32);
                // AWPNodes[0] is the placeholder root made by the parser; its children are the
                // workplace's top-level entries.
                BuildUserAWPInner(res.AWPNodes[0].AWPTreeNodes, navTreeNode);
                // добавляем уровень подсистем
                SubSystemRoots.Add((short)(100), navTreeNode);
            }
        }

        private void BuildUserAWPInner(List<AWPTreeNode> AWPNodes, AsNavigationTreeNode navTreeNode)
        {
            foreach (AWPTreeNode awpTreeNode in AWPNodes)
            {
                // Whether an entry becomes a group depends only on whether it has children, not on
                // its XML element kind, so an AWPNode with no children is handled as a leaf below.
                // Example: a group with Id 3 gets command 5003.
                if (awpTreeNode.AWPTreeNodes.Count > 0)
                {
                    AWPNode awpNode = awpTreeNode.TreeNode;
                    AsNavigationTreeNode navSubTreeNode = new AsNavigationTreeNode((short)(5000 + awpNode.Id), awpNode.Caption, awpNode.Icon);
                    navTreeNode.AddChild(navSubTreeNode);
                    BuildUserAWPInner(awpTreeNode.AWPTreeNodes, navSubTreeNode);
                }
                else
                {
                    AWPNode awpNode = awpTreeNode.TreeNode;
                    // A system call's Command may be a number or a name. A number is used as is;
                    // otherwise GetCommandByName resolves the name, and a result of zero drops the
                    // entry. Example: "215" gives command 215, while any name in the base class
                    // gives 0 and nothing is added.
                    if (awpNode.CommandType == AWPCommandType.SystemCall)
                    {
                        short command;
                        if (!short.TryParse(awpNode.Command, out command))
                        {
                            command = GetCommandByName(awpNode.Command);
                        }
                        if (command != 0)
                        {
                            navTreeNode.AddChild(new AsNavigationTreeNode(command, awpNode.Caption, awpNode.Icon));
                        }
                    }
                    else
                    {
                        // Other command types carry no numeric command. The type and the raw
                        // Command text are passed on as commandType and commandTag.
                        navTreeNode.AddChild(new AsNavigationTreeNode(0, awpNode.Caption, awpNode.Icon, commandType: awpNode.CommandType, commandTag: awpNode.Command));
                    }
                }
            }
        }

        /// <summary>
        /// A command's name in exported workplace metadata. The core knows no command names: the
        /// number itself is written, which BuildUserAWPInner reads back as a number.
        /// </summary>
        public virtual string GetCommandName(short command) => command.ToString();

        /// <summary>
        /// The command for a name; zero means the name could not be resolved.
        /// </summary>
        public virtual short GetCommandByName(string name) => 0;

        /// <summary>
        /// The base class always throws; derived classes that support export override it.
        /// </summary>
        public virtual void ExportAPWsMetadata(XmlWriter writer
            , Dictionary<string, string> stringResourcesDictionary
            )
        {
            throw new ASException("Export APW Not Implemented");
        }

        protected void ExportAWPMetaData(XmlWriter writer
            , Dictionary<string, string> stringResourcesDictionary
            , string name
            , AsNavigationTreeNode rootNavTreeNode
            )
        {
            writer.WriteStartElement("AWP");

            writer.WriteAttributeString("Name", name);
            string resourceId;
            // The dictionary maps display text to resource ids. Unlike child captions, a root
            // header missing from it throws instead of falling back to a literal Caption.
            if (stringResourcesDictionary.TryGetValue(rootNavTreeNode.Header, out resourceId))
            {
                writer.WriteAttributeString("CaptionId", resourceId);
            }
            else
            {
                throw new ASException(string.Format(Resources.InvalidIdentifier, rootNavTreeNode.Header));
            }
            // Exported workplaces are always marked System.
            writer.WriteAttributeString("System", "true");
            writer.WriteStartElement("Nodes");
            BuildAWPFromNavigationTreeNode(writer, stringResourcesDictionary, rootNavTreeNode.ChildrenList);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        private void BuildAWPFromNavigationTreeNode(
            XmlWriter writer
            , Dictionary<string, string> stringResourcesDictionary
            , List<AsNavigationTreeNode> navTreeNodes
            )
        {
            // Only leaves are written. A navigation node with children emits no element itself;
            // its leaves are written at the current level, so nested groups come out flattened
            // into one list.
            foreach (AsNavigationTreeNode navTreeNode in navTreeNodes)
            {
                if (navTreeNode.ChildrenList.Count == 0)
                {
                    writer.WriteStartElement("AWPLeaf");
                    // UserReport and Tree leaves keep their tag text as Command. Any other leaf is
                    // written without a CommandType attribute, and its Command comes from
                    // GetCommandName.
                    if (navTreeNode.CommandType == AWPCommandType.UserReport)
                    {
                        writer.WriteAttributeString("CommandType", "UserReport");
                        writer.WriteAttributeString("Command", navTreeNode.CommandTag);
                    }
                    else if (navTreeNode.CommandType == AWPCommandType.Tree)
                    {
                        writer.WriteAttributeString("CommandType", "Tree");
                        writer.WriteAttributeString("Command", navTreeNode.CommandTag);
                    }
                    else
                    {
                        writer.WriteAttributeString("Command", GetCommandName(navTreeNode.Command));
                    }
                    BuildCommonAWPNode(writer, stringResourcesDictionary, navTreeNode);
                    writer.WriteEndElement();
                }
                else
                {
                    BuildAWPFromNavigationTreeNode(writer, stringResourcesDictionary, navTreeNode.ChildrenList);
                }
            }
        }

        private static void BuildCommonAWPNode(XmlWriter writer, Dictionary<string, string> stringResourcesDictionary, AsNavigationTreeNode node)
        {
            string resourceId;
            // A caption is written as CaptionId when the dictionary knows the header text, and as
            // literal Caption text otherwise.
            if (stringResourcesDictionary.TryGetValue(node.Header, out resourceId))
            {
                writer.WriteAttributeString("CaptionId", resourceId);
            }
            else
            {
                writer.WriteAttributeString("Caption", node.Header);
            }
            // A tooltip is written only when FullHeader differs from Header. When it is left out,
            // the AWP parser falls back to the caption, which gives back the same text.
            if (node.Header != node.FullHeader)
            {
                if (stringResourcesDictionary.TryGetValue(node.FullHeader, out resourceId))
                {
                    writer.WriteAttributeString("TooltipId", resourceId);
                }
                else
                {
                    writer.WriteAttributeString("Tooltip", node.FullHeader);
                }
            }
            // A blank image writes no Icon attribute.
            if (!string.IsNullOrWhiteSpace(node.Image))
            {
                writer.WriteAttributeString("Icon", node.Image);
            }
        }
    }
}
