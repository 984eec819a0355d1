/*
 * Holds one choice of a user-defined field and converts it to and from a UdfChoice XML element.
 * Parse reads each property from the child element of the same name. A child that is missing or
 * fails to parse leaves its property at the default, 0 or false, and a missing Value becomes an
 * empty string. ToXElement writes the same seven child names back, so its output parses again to
 * equal values, and ToString returns that XML text. The DataMember names set short keys for
 * data-contract serialization.
 */
using System;
using System.Xml.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;


namespace BridaVel.BasicTypes.Metadata
{
  [Serializable, DataContract, Guid("BAAA181B-49A0-48a8-BE45-F5E9345D0BEC"), ClassInterface(ClassInterfaceType.None)]
  public class UDFChoice : IUDFChoice
  {
    #region Properties

    [DataMember(Name = "id")]
    public int ID { get; set; }

    [DataMember(Name = "parent")]
    public int ParentID { get; set; }

    [DataMember(Name = "leaf")]
    public bool IsLeaf { get; set; }

    [DataMember(Name = "level")]
    public int DisplayLevelNo { get; set; }

    [DataMember(Name = "seq")]
    public int DisplaySeqNo { get; set; }

    [DataMember(Name = "del")]
    public bool IsDeleted { get; set; }

    [DataMember(Name = "val")]
    public string ChoiceValue { get; set; }

    #endregion

    #region static methods

    public static UDFChoice Parse(XElement element)
    {
      UDFChoice choice = new UDFChoice();

      int iD;
      // A non-numeric ID such as "abc" leaves ID at 0 instead of throwing.
      if (element.Element("ID") != null && int.TryParse(element.Element("ID").Value, out iD))
        choice.ID = iD;

      choice.ChoiceValue = element.Element("Value") != null ? element.Element("Value").Value : string.Empty;

      int parentID;
      if (element.Element("ParentID") != null && int.TryParse(element.Element("ParentID").Value, out parentID))
        choice.ParentID = parentID;

      int displayLevelNo;
      if (element.Element("DisplayLevelNo") != null && int.TryParse(element.Element("DisplayLevelNo").Value, out displayLevelNo))
        choice.DisplayLevelNo = displayLevelNo;

      int displaySeqNo;
      if (element.Element("DisplaySeqNo") != null && int.TryParse(element.Element("DisplaySeqNo").Value, out displaySeqNo))
        choice.DisplaySeqNo = displaySeqNo;

      // bool.TryParse accepts "true" or "false" in any case, so "1" leaves the flag false.
      bool parsedBool;
      if (element.Element("IsLeaf") != null && bool.TryParse(element.Element("IsLeaf").Value, out parsedBool))
        choice.IsLeaf = parsedBool;
      if (element.Element("IsDeleted") != null && bool.TryParse(element.Element("IsDeleted").Value, out parsedBool))
        choice.IsDeleted = parsedBool;

      return choice;
    }

    #endregion

    #region public methods

    public XElement ToXElement()
    {
      return new XElement("UdfChoice",
                          new XElement("ID", ID),
                          new XElement("Value", ChoiceValue),
                          new XElement("ParentID", ParentID),
                          new XElement("IsLeaf", IsLeaf),
                          new XElement("DisplayLevelNo", DisplayLevelNo),
                          new XElement("DisplaySeqNo", DisplaySeqNo),
                          new XElement("IsDeleted", IsDeleted));
    }


    public override string ToString()
    {
      return ToXElement().ToString();
    }

    public UDFChoice Clone()
    {
      // A shallow copy is independent here because every property is a value type or an immutable
      // string.
      return (UDFChoice)this.MemberwiseClone();
    }

    #endregion
  }
}
