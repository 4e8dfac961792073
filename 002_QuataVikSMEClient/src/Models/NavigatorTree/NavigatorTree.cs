/*
 * Describes a navigator tree for JSON: name, caption, icon, a system flag, a type and child nodes,
 * plus a fixed schema reference written under the "$schema" key.
 */
using QuataVik.SME.Common;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

#pragma warning disable
namespace QuataVik.SME.Client.Models.NavigatorTree
{
    public class NavigatorTree
    {
        const string schema = "https://updates.example/schemas/NavigatorTreeSchema.json";
        /// <summary>
        /// Read-only, so every instance serializes the same constant and deserializing cannot
        /// change it.
        /// </summary>
        [JsonPropertyName("$schema")]
        public string Schema { get { return schema; } }
        
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Icon { get; set; }
        public bool System { get; set; }

        public List<NavigatorTreeNode> Nodes { get; set; }

        public NavigatorTreeType8X Type { get; set; }

    }
}

#pragma warning restore
