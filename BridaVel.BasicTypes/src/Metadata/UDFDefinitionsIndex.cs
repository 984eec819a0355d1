/*
 * Groups definitions into four dictionaries keyed by ID, one each for Document, Segment, Alignment
 * and TranslationMemory owners, and definitions with any other owner type stay only in
 * Definitions. ToDictionary throws on a repeated ID within one owner type, so the constructor
 * fails there, unlike Reader.ReadAndMap.
 */
using System.Linq;
using System.Collections.Generic;


namespace BridaVel.BasicTypes.Metadata
{
  public class UDFDefinitionsIndex
  {
    public UDFDefinitionsIndex(IEnumerable<UDFDefinition> definitions)
    {
      // Materializing once keeps a lazy source from being enumerated five times.
      Definitions = definitions.ToList();
      DocumentDefinitions = Definitions.Where(udf => udf.OwnerType == OwnerType.Document).ToDictionary(udf => udf.ID);
      SegmentDefinitions = Definitions.Where(udf => udf.OwnerType == OwnerType.Segment).ToDictionary(udf => udf.ID);
      AlignmentDefinitions = Definitions.Where(udf => udf.OwnerType == OwnerType.Alignment).ToDictionary(udf => udf.ID);
      TranslationMemoryDefinitions = Definitions.Where(udf => udf.OwnerType == OwnerType.TranslationMemory).ToDictionary(udf => udf.ID);
    }

    public List<UDFDefinition> Definitions { get; private set; }
    public Dictionary<int, UDFDefinition> SegmentDefinitions { get; private set; }
    public Dictionary<int, UDFDefinition> AlignmentDefinitions { get; private set; }
    public Dictionary<int, UDFDefinition> DocumentDefinitions { get; private set; }
    public Dictionary<int, UDFDefinition> TranslationMemoryDefinitions { get; private set; }
  }
}
