/*
 * Parses user-defined field definitions from an XML string and keeps them for lookup. loadFromXml
 * reads each UdfDef under the UdfDefs root through loadUDFDefinition, which fills that
 * definition's choices through LoadUDFChoices. Each definition is stored in mUdfDefinitionList in
 * document order and in mUdfDefinitionsByName under a key of numeric owner type and description.
 * getUdfDefinitionByName rebuilds that key to look a definition up. Definitions build up across
 * calls and none is ever removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BridaVel.BasicTypes.Metadata;
using System.Xml;

namespace BridaVel.Services.TextBase.Security
{
    public class ServerMetadataDefinitions
    {
        /// <summary>
        /// Element names are compared with XmlNode.Name, which is case-sensitive and includes any
        /// namespace prefix.
        /// </summary>
        private const string TOKEN_ID = "ID";
        private const string TOKEN_COUNT = "COUNT";
        private const string TOKEN_UDFTypeID = "UDFTypeID";
        private const string TOKEN_OWNERTYPE = "OwnerType";
        private const string TOKEN_OPTIONS = "OPTIONS";
        private const string TOKEN_DESC = "Description";
        private const string TOKEN_SEQ_NO = "DisplaySequenceNo";
        private const string TOKEN_LEVEL_NO = "DisplayLevelNo";
        private const string TOKEN_DEFAULT = "DefaultValue";
        private const string TOKEN_CHOICES = "CHOICES";
        private const string TOKEN_PARENTID = "ParentID";

        ////////////////////////////////////// Udf Choices
        private const string TOKEN_ISDELETED = "IsDeleted";
        /// <summary>
        /// Element names inside a UdfChoice; the ID and DisplaySequenceNo tokens above are reused
        /// there.
        /// </summary>
        private const string TOKEN_VALUE = "Value";
        private const string TOKEN_UDFCHOICE = "UdfChoice";

        private const string TOKEN_UDFDEF = "UdfDef";
        private const string TOKEN_UDFDEFS = "UdfDefs";
        private const string TOKEN_HEADER = "HEADER";

        IList<UDFDefinition> mUdfDefinitionList = new List<UDFDefinition>();
        /// <summary>
        /// The definitions are stored by their name combined with the ownertype The
        /// key is: "[ownertype]\[definitionname]"
        /// </summary>
        IDictionary<string, UDFDefinition> mUdfDefinitionsByName = new Dictionary<string, UDFDefinition>();

        public ServerMetadataDefinitions()
        {
        }

        /// <summary>
        /// A null or empty string loads nothing. Malformed XML throws XmlException from LoadXml
        /// before anything is added. Other top-level nodes, such as the XML declaration or
        /// comments, are skipped.
        /// </summary>
        public void loadFromXml(string xmlStr)
        {
            XmlDocument domUdfDefs = new XmlDocument();
            if (!String.IsNullOrEmpty(xmlStr))
            {
                domUdfDefs.LoadXml(xmlStr);

                foreach (XmlNode root in domUdfDefs.ChildNodes)
                {
                    if (root.Name == TOKEN_UDFDEFS)
                    {
                        foreach (XmlNode node in root.ChildNodes)
                        {
                            if (node.Name == TOKEN_UDFDEF)
                            {
                                UDFDefinition def = new UDFDefinition();
                                loadUDFDefinition(node, def);
                                // The owner type is written as its integer, so owner type 3 with
                                // Description Region gives 3\Region; a missing Description leaves
                                // it null, and the key then ends at the backslash.
                                String key = ((int)def.OwnerType).ToString() + @"\" + def.Description;
                                mUdfDefinitionList.Add(def);
                                // A repeated key makes Dictionary.Add throw ArgumentException
                                // after the definition is already in mUdfDefinitionList;
                                // definitions parsed earlier in the same call stay loaded.
                                mUdfDefinitionsByName.Add(key, def);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// level must be the integer owner type used when loading; the lookup is an exact,
        /// case-sensitive match on the rebuilt key and returns null on a miss.
        /// </summary>
        public UDFDefinition getUdfDefinitionByName(int level, String definitionName)
        {
            String key = (level).ToString() + @"\" + definitionName;
            UDFDefinition definition;
            if (mUdfDefinitionsByName.TryGetValue(key, out definition))
            {
                return definition;
            }
            return null;
        }

        /// <summary>
        /// Applies each child element by name, so a repeated element overwrites the earlier value,
        /// and unknown elements, DisplayLevelNo included, are ignored. Convert.ToInt32 throws
        /// FormatException for empty or non-numeric text.
        /// </summary>
        private void loadUDFDefinition(XmlNode node, UDFDefinition udfDef)
        {
            foreach (XmlNode itemNode in node.ChildNodes)
            {
                String itemName = itemNode.Name;
                switch (itemName)
                {
                    case TOKEN_ID:
                        udfDef.ID = Convert.ToInt32(itemNode.InnerText);
                        break;

                    case TOKEN_OWNERTYPE:
                        // ToInt16 throws OverflowException outside the Int16 range; the enum cast
                        // then accepts any number, whether or not it is a defined member.
                        udfDef.OwnerType = (OwnerType)Convert.ToInt16(itemNode.InnerText);
                        break;

                    case TOKEN_UDFTypeID:
                        udfDef.UDFTypeID = Convert.ToInt32(itemNode.InnerText);
                        break;

                    case TOKEN_OPTIONS:
                        udfDef.Options = Convert.ToInt32(itemNode.InnerText);
                        break;

                    case TOKEN_DESC:
                        udfDef.Description = itemNode.InnerText;
                        break;

                    case TOKEN_SEQ_NO:
                        udfDef.DisplaySequenceNo = Convert.ToInt32(itemNode.InnerText);
                        break;

                    case TOKEN_DEFAULT:
                        udfDef.DefaultValue = itemNode.InnerText;
                        break;

                    case TOKEN_CHOICES:
                        // Only UdfChoice children are read, and they are appended in document
                        // order.
                        foreach (XmlNode choiceNode in itemNode.ChildNodes)
                        {
                            if (choiceNode.Name == TOKEN_UDFCHOICE)
                            {
                                UDFChoice udfChoice = new UDFChoice();
                                LoadUDFChoices(choiceNode, ref udfChoice);

                                udfDef.UDFChoices.Add(udfChoice);
                            }
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Unrecognised elements are skipped, a repeated element overwrites the earlier value, and
        /// a missing element leaves that field unchanged.
        /// </summary>
        private void LoadUDFChoices(XmlNode node, ref UDFChoice udfChoice)
        {
            foreach (XmlNode itemNode in node.ChildNodes)
            {
                switch (itemNode.Name)
                {
                    case TOKEN_ID:
                        udfChoice.ID = Convert.ToInt32(itemNode.InnerText);
                        break;

                    case TOKEN_PARENTID:
                        udfChoice.ParentID = Convert.ToInt32(itemNode.InnerText);
                        break;

                    case TOKEN_LEVEL_NO:
                        udfChoice.DisplayLevelNo = Convert.ToInt32(itemNode.InnerText);
                        break;

                    case TOKEN_SEQ_NO:
                        udfChoice.DisplaySeqNo = Convert.ToInt32(itemNode.InnerText);
                        break;

                    case TOKEN_ISDELETED:
                        // Convert.ToBoolean accepts only true or false, in any case and with
                        // surrounding white space; 1 or 0 throw FormatException.
                        udfChoice.IsDeleted = Convert.ToBoolean(itemNode.InnerText);
                        break;

                    case TOKEN_VALUE:
                        udfChoice.ChoiceValue = itemNode.InnerText;
                        break;
                }
            }
        }
    }
}
