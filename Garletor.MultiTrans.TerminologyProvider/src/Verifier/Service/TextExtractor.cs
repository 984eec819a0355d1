/*
 * Builds a plain-text version of a bilingual segment by walking its markup tree as a visitor.
 * Iterate starts the walk, container nodes recurse into their children, and each text node appends
 * its content to PlainText. The field _nodeType remembers the kind of the last node entered or
 * left. VisitText uses it to put a space between text and a preceding tag pair or placeholder.
 * Locked content is skipped when the settings say so, and revision markers add text only for some
 * revision types. PlainText is never cleared by the class, so reusing one instance appends to the
 * earlier text.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.MultiTrans.TerminologyProvider.Verifier.Settings;

namespace Garletor.MultiTrans.TerminologyProvider.Verifier.Service
{
    public class TextExtractor: IMarkupDataVisitor
    {
        private readonly MultiTransVerificationSettings _settings;
        /// <summary>
        /// This field is set on entry to every node and again on leaving container nodes. VisitText
        /// reads it and then resets it to Text.
        /// </summary>
        private VisitingNodeType _nodeType;

        public TextExtractor(MultiTransVerificationSettings settings)
        {
            _settings = settings;
        }

        public string PlainText { get; set; }

        /// <summary>
        /// The walk goes straight into the segment's children without calling VisitSegment.
        /// </summary>
        public void Iterate(ISegment segment)
        {
            VisitChildren(segment);
        }

        private void VisitChildren(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (var abstractMarkupData in container)
            {
                abstractMarkupData.AcceptVisitor(this);
            }
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            _nodeType = VisitingNodeType.CommentMarker;
            VisitChildren(commentMarker);
            // Setting the type again after the children means the next text node sees the
            // container's type, not the type of its last child.
            _nodeType = VisitingNodeType.CommentMarker;
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
            // A location marker adds no text. Its type is not one that triggers spacing, so the
            // following text is joined directly.
            _nodeType = VisitingNodeType.LocationMarker;
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            _nodeType = VisitingNodeType.LockedContent;
            // When IgnoreLockedContent is set, locked text is left out of PlainText completely.
            if (!_settings.IgnoreLockedContent.Value)
            {
                VisitChildren(lockedContent.Content);
            }
            _nodeType = VisitingNodeType.LockedContent;
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            _nodeType = VisitingNodeType.OtherMarker;
            VisitChildren(marker);
            _nodeType = VisitingNodeType.OtherMarker;
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            // A placeholder has no children, but the type it leaves makes the next text node
            // insert a separating space.
            _nodeType = VisitingNodeType.PlaceholderTag;
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            _nodeType = VisitingNodeType.RevisionMarker;
            // Insert, feedback comment, feedback added and unchanged revisions contribute their
            // text. Any other revision type matches no case, so its text is left out.
            switch (revisionMarker.Properties.RevisionType)
            {
                case RevisionType.Insert:
                case RevisionType.FeedbackComment:
                case RevisionType.FeedbackAdded:
                    VisitChildren(revisionMarker);
                    break;
                case RevisionType.Unchanged:
                    VisitChildren(revisionMarker);
                    break;
            }
            _nodeType = VisitingNodeType.RevisionMarker;
        }

        public void VisitSegment(ISegment segment)
        {
            _nodeType = VisitingNodeType.Segment;
            VisitChildren(segment);
            _nodeType = VisitingNodeType.Segment;
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            _nodeType = VisitingNodeType.TagPair;
            VisitChildren(tagPair);
            // Because the type is also restored after the children, text right after a closed tag
            // pair gets a space as well.
            _nodeType = VisitingNodeType.TagPair;
        }

        public void VisitText(IText text)
        {
            switch (_nodeType)
            {
                case VisitingNodeType.TagPair:
                case VisitingNodeType.PlaceholderTag:
                    // A space is only added after existing text that does not already end in one.
                    // For example, "Click" followed by a tag pair containing "here" gives "Click
                    // here", and text at the very start gets no leading space.
                    if (!string.IsNullOrEmpty(PlainText) && PlainText.Length > 0 && !PlainText.EndsWith(" ",StringComparison.InvariantCulture))
                    {
                        PlainText += " ";
                    }
                    break;
            }
            
            PlainText += text.ToString();
            // Resetting to Text makes consecutive text nodes join without any space between them.
            _nodeType = VisitingNodeType.Text;
        }
    }
}
