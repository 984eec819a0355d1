/*
 * Walks a segment's markup depth-first and sets a flag when it meets a revision marker. Tag pairs,
 * comment markers and other markers are descended into. Locked content is descended into only when
 * the constructor allows it. Text, placeholders and location markers end the walk on their branch.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.MultiTrans.TerminologyProvider.Core
{
    /// <summary>
    /// Visitor that tells whether a segment holds revision markers. Each VisitSegment starts over,
    /// so one instance serves source and target in turn.
    /// </summary>
    public class SegmentVisitor : IMarkupDataVisitor
    {
        private readonly bool _includeLockedContent;

        /// <param name="includeLockedContent">Whether revisions inside locked content count.</param>
        public SegmentVisitor(bool includeLockedContent)
        {
            _includeLockedContent = includeLockedContent;
        }

        public bool HasRevisions { get; private set; }

        public void VisitSegment(ISegment segment)
        {
            // The reset is needed because nothing else ever sets the flag back to false. Without
            // it, a revision found in the source would still read true for the target visited
            // next.
            HasRevisions = false;
            VisitChildren(segment);
        }

        private void VisitChildren(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (var abstractMarkupData in container)
            {
                // Each element calls back the Visit method for its own kind, and container kinds
                // call back into this loop. The walk does not stop after a hit; the flag simply
                // stays true.
                abstractMarkupData.AcceptVisitor(this);
            }
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            // The marker's own content is not walked, because once any marker is seen the answer
            // cannot change.
            HasRevisions = true;
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            // When this is false, revisions nested inside locked content are not counted.
            if (_includeLockedContent)
            {
                VisitChildren(lockedContent.Content);
            }
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            VisitChildren(tagPair);
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            VisitChildren(commentMarker);
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            VisitChildren(marker);
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
        }

        public void VisitText(IText text)
        {
        }
    }
}
