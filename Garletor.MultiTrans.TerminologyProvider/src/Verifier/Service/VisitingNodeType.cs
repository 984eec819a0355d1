namespace Garletor.MultiTrans.TerminologyProvider.Verifier.Service
{
  /// <summary>
  /// Node kinds met while visiting a segment. The three markers carry the node they annotate for
  /// use during formatting.
  /// </summary>
  internal enum VisitingNodeType
  {
    /// <summary>
    /// An unknown node.
    /// </summary>
    Unknown,
    /// <summary>
    /// A node containing only text.
    /// </summary>
    Text,
    /// <summary>
    /// A node pairing a begin tag node with its associated end
    /// tag node.
    /// </summary>
    TagPair,
    /// <summary>
    /// A segment token, containing either content or markup.
    /// </summary>
    Segment,
    /// <summary>
    /// A marker indicating revision on the text node that it is associated with.
    /// The node that a RevisionMarker node is associated with is included in the RevisionMarker for use
    /// during formatting.
    /// </summary>
    RevisionMarker,
    /// <summary>
    /// A standalone tag node representing markup that has no associated content.
    /// </summary>
    PlaceholderTag,
    /// <summary>
    /// A marker indicating comments on the text node that it is associated with.
    /// The node that a CommentMarker node is associated with is included in the RevisionMarker for use
    /// during formatting.
    /// </summary>
    CommentMarker,
    /// <summary>
    /// A marker indicating location on the text node that it is associated with.
    /// The node that a LocationMarker node is associated with is included in the RevisionMarker for use
    /// during formatting.
    /// </summary>
    LocationMarker,
    /// <summary>
    /// Content that has been marked as locked.
    /// </summary>
    LockedContent,
    /// <summary>
    /// A marker that has not been explicitly identified in the formatter API.
    /// It can only appear after.
    /// </summary>
    OtherMarker
  }
}
