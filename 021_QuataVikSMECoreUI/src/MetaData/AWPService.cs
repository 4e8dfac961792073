/*
 * Turns stored user workplace (AWP) definitions into AWPDefinition objects, and sends store, load
 * and delete requests to the server's extension routes through a client created for each call.
 * Load fetches the XML text, the string Parse finds the AWP element, and InnerParse reads and
 * checks the root attributes before it walks the AWPNode and AWPLeaf children through the
 * recursive static Parse. That recursion builds an AWPTreeNode tree under a placeholder root kept
 * as the first entry of AWPNodes. One counter shared by reference numbers the group nodes, while
 * an order value is passed down the tree. Captions and tooltips given by resource id are resolved
 * through the Environment passed in.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI.MetaData;
using Environment = QuataVik.SME.Core.UI.MetaData.Environment;

namespace QuataVik.SME.Core.UI.MetaData
{
    public class AWPService : IAWPService
    {
        public void Store(AWPDefinition definition)
        {
            Settings.CreateApiClient().ExtensionsRoutes.StoreAWP(definition);
        }

        public string LoadXML(string name)
        {
            return Settings.CreateApiClient().ExtensionsRoutes.LoadAWP(name);
        }

        /// <summary>
        /// Each call parses into a fresh definition with a new Environment. If the XML holds no AWP
        /// element, the definition comes back unfilled rather than failing.
        /// </summary>
        public AWPDefinition Load(string name)
        {
            var res = new AWPDefinition();
            
            Parse(res, LoadXML(name), new Environment());

            return res;
        }

        public void Delete(string name)
        {
            Settings.CreateApiClient().ExtensionsRoutes.DeleteAWP(name);
        }

        /// <summary>
        /// Обработка конфигурации пользовательского АРМ
        /// </summary>
        /// <param name="definition">Обработанная конфигурация</param>
        /// <param name="xmlElement">Загруженная конфигурация</param>
        /// <param name="env">Контекст выполнения</param>
        public void Parse(AWPDefinition definition, XmlElement xmlElement, Environment env)
        {
            // Unlike the string overload, this one does no search: the element given must itself
            // be the AWP element, because its attributes and direct children are read as the
            // workplace's.
            InnerParse(definition, xmlElement, env);
        }

        /// <summary>
        /// Обработка конфигурации пользовательского АРМ
        /// </summary>
        /// <param name="definition">Обработанная конфигурация</param>
        /// <param name="xml">Загруженная конфигурация</param>
        /// <param name="env">Контекст выполнения</param>
        public void Parse(AWPDefinition definition, string xml, Environment env)
        {
            var xmlDoc = new XmlDocument();
            // LoadXml throws XmlException on malformed text, before any part of the definition is
            // touched.
            xmlDoc.LoadXml(xml);

            XmlNodeList nodeList;
            // A root named Extensions is unwrapped and its children are searched. Otherwise the
            // document's own top-level nodes are searched, so both a bare AWP document and one
            // wrapped in Extensions load.
            if (xmlDoc.ChildNodes != null && xmlDoc.ChildNodes.Count > 0)
            {
                if (xmlDoc.ChildNodes[0].Name == "Extensions")
                    nodeList = xmlDoc.ChildNodes[0].ChildNodes;
                else
                    nodeList = xmlDoc.ChildNodes;
            }
            else
                return;
            XmlElement awpNode = null;
            // Only the first AWP element is used. Later AWP elements and non-element nodes are
            // skipped.
            foreach (XmlNode node in nodeList)
            {
                var e = node as XmlElement;
                if (e != null && e.Name == "AWP")
                {
                    awpNode = e;
                    break;
                }
            }
            // When no AWP element is found, the definition is left as it was and nothing is
            // thrown.
            if (awpNode != null)
                InnerParse(definition, awpNode, env);
        }

        private static void InnerParse(AWPDefinition definition, XmlElement xmlElement, Environment env )
        {
            // Attributes other than Name, CaptionId and System are ignored. The checks run only
            // after all attributes are read, so attribute order in the XML does not matter.
            foreach (XmlAttribute attribute in xmlElement.Attributes)
            {
                switch (attribute.Name)
                {
                    case "Name":
                        definition.Name = attribute.InnerText.Trim();
                        break;
                    case "CaptionId":
                        definition.CaptionId = attribute.InnerText.Trim();
                        break;
                    case "System":
                        definition.System = QuataVik.SME.Common.MetaData.Environment.ParseBoolean(attribute.InnerText.Trim());
                        break;
                }
            }

            if (!env.IsIdentifier(definition.Name))
                throw new ASException(string.Format(Resources.InvalidIdentifier, definition.Name));
            // A Name of 21 or more characters is rejected; exactly 20 passes.
            if (definition.Name.Length > 20)
                throw new ASException(string.Format(Resources.FieldLengthExceeded, string.Format("{0} - {1}",
                    "AWP", "Name"), definition.Name, (short)20));

            if (!env.IsIdentifier(definition.CaptionId))
                throw new ASException(string.Format(Resources.InvalidIdentifier, definition.CaptionId));
            // The root's Caption always comes from the resource named by CaptionId; a literal
            // Caption attribute on the root is not read.
            definition.Caption = env.GetStringResource(definition.CaptionId);

            // id gives each top-level element its Order and counts leaves too. addId counts only
            // AWPNode elements and is passed by reference, so nested nodes advance it as well.
            // Example: top-level node A gets order 1 and Id 1; its child node B gets Id 2; a
            // following top-level leaf gets order 2; then top-level node C gets order 3 and Id 3.
            int id = 0;
            short addId = 0;

            definition.AWPNodes = new List<AWPTreeNode>();
            // The placeholder root is given no TreeNode here. Top-level entries become its
            // children, and BuildUserAWP reads them back through AWPNodes[0].
            var fakeAPWTreeNode = new AWPTreeNode();
            definition.AWPNodes.Add(fakeAPWTreeNode);
            foreach (var node in xmlElement.ChildNodes)
            {
                var child = node as XmlElement;
                if (child == null)
                    continue;
                switch (child.Name)
                {
                    case "AWPNode":
                        id++;
                        addId++;
                        Parse(child, env, definition.AWPNodes, fakeAPWTreeNode, id, isLeaf: false, id: ref addId);
                        break;
                    case "AWPLeaf":
                        id++;
                        Parse(child, env, definition.AWPNodes, fakeAPWTreeNode, id, isLeaf: true, id: ref addId);
                        break;
                }
            }
        }
        
        /// <summary>
        /// Builds one AWPNode from an AWPNode or AWPLeaf element, hangs a new AWPTreeNode for it
        /// under ownAPWTreeNode, then recurses into its element children. The nodes list is passed
        /// along unchanged.
        /// </summary>
        public static AWPNode Parse(XmlElement xmlElement, Environment environment, List<AWPTreeNode> nodes, AWPTreeNode ownAPWTreeNode, int order, bool isLeaf, ref short id)
        {
            var navNode = new AWPNode();
            foreach (XmlAttribute attribute in xmlElement.Attributes)
            {
                switch (attribute.Name)
                {
                    case "CaptionId":
                        navNode.CaptionId = attribute.InnerText.Trim();
                        break;
                    case "Caption":
                        navNode.Caption = attribute.InnerText.Trim();
                        break;
                    case "TooltipId":
                        navNode.TooltipId = attribute.InnerText.Trim();
                        break;
                    case "Tooltip":
                        navNode.Tooltip = attribute.InnerText.Trim();
                        break;
                    case "Icon":
                        navNode.Icon = attribute.InnerText.Trim();
                        break;
                    case "CommandType":
                        // Enum.Parse is case-sensitive here and throws ArgumentException for text
                        // that names no AWPCommandType member. Without this attribute, CommandType
                        // is not set by the parser.
                        navNode.CommandType = (AWPCommandType) Enum.Parse(typeof (AWPCommandType),
                            attribute.InnerText.Trim());
                        break;
                    case "Command":
                        navNode.Command = attribute.InnerText.Trim();
                        break;
                }
            }
            // A non-blank CaptionId replaces any literal Caption with the resource text. Either
            // attribute can supply the caption, but the result must be non-blank or the element is
            // rejected.
            if (!string.IsNullOrWhiteSpace(navNode.CaptionId))
            {
                if (!environment.IsIdentifier(navNode.CaptionId))
                    throw new ASException(string.Format(Resources.InvalidIdentifier, navNode.CaptionId));
                navNode.Caption = environment.GetStringResource(navNode.CaptionId);
            }
            if (string.IsNullOrWhiteSpace(navNode.Caption))
                throw new ASException(string.Format(Resources.FieldIsEmpty, "Caption"));
            // Tooltip precedence is the TooltipId resource, then the literal Tooltip, then the
            // caption. For example, an element with only Caption="Sales" gets the tooltip Sales.
            if (string.IsNullOrWhiteSpace(navNode.TooltipId))
            {
                if (string.IsNullOrWhiteSpace(navNode.Tooltip))
                    navNode.Tooltip = navNode.Caption;
            }
            else
            {
                if (!environment.IsIdentifier(navNode.TooltipId))
                    throw new ASException(string.Format(Resources.InvalidIdentifier, navNode.TooltipId));
                navNode.Tooltip = environment.GetStringResource(navNode.TooltipId);
            }

            // Only group nodes take the shared counter as their Id. Leaves keep whatever Id the
            // new AWPNode starts with.
            if(!isLeaf && navNode.Id == 0) navNode.Id = id;

            AWPTreeNode newAPWTreeNode;
            // A leaf gets its own tree node, but newAPWTreeNode stays the owner. Any elements
            // nested inside a leaf are therefore attached beside it under the same owner, not
            // under the leaf.
            if (isLeaf)
            {
                var newTreeNode = new AWPTreeNode {TreeNode = navNode};
                ownAPWTreeNode.AWPTreeNodes.Add(newTreeNode);
                newTreeNode.Order = order;
                newAPWTreeNode = ownAPWTreeNode;
            }
            else
            {
                newAPWTreeNode = new AWPTreeNode { TreeNode = navNode };
                ownAPWTreeNode.AWPTreeNodes.Add(newAPWTreeNode);
                newAPWTreeNode.Order = order;
            }

            // Child orders continue from the parent's order, so a node with order 4 gives its
            // first two children orders 5 and 6. id is advanced only for AWPNode children, so
            // group Ids keep increasing across the whole tree.
            foreach (var node in xmlElement.ChildNodes)
            {
                var child = node as XmlElement;
                if(child == null)
                    continue;
                switch (child.Name)
                {
                    case "AWPNode":
                        order++;
                        id++;
                        Parse(child, environment, nodes, newAPWTreeNode, order, isLeaf: false, id: ref id);
                        break;
                    case "AWPLeaf":
                        order++;
                        Parse(child, environment, nodes, newAPWTreeNode, order, isLeaf: true, id: ref id);
                        break;
                }
            }

            return navNode;
        }
    }
}
