// Stand-in for the Garletor Studio host API (the host is absent): the bilingual document model a
// verifier reads (segments of markup visited by a visitor), shared objects, message reporting, and
// plain implementations of them for the host to build a document with.
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    public enum ErrorLevel
    {
        Note,
        Warning,
        Error
    }

    public interface ISharedObjects
    {
        T GetSharedObject<T>(string id);
    }

    /// <summary>
    /// Objects the host shares with the handlers of one verification run, by id.
    /// </summary>
    public class SharedObjects : ISharedObjects
    {
        private readonly Dictionary<string, object> _objects = new Dictionary<string, object>();

        public void PublishSharedObject(string id, object sharedObject) => _objects[id] = sharedObject;

        public T GetSharedObject<T>(string id) => _objects.TryGetValue(id, out var o) ? (T)o : default(T);
    }

    public struct SegmentId
    {
        public SegmentId(string id)
        {
            Id = id;
        }

        public string Id { get; }
    }
}

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public class ExtendedMessageEventData
    {
        public string MessageType { get; set; }
    }
}

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    public interface IMarkupDataVisitor
    {
        void VisitSegment(ISegment segment);
        void VisitText(IText text);
    }

    public interface IAbstractMarkupData
    {
        void AcceptVisitor(IMarkupDataVisitor visitor);
    }

    public interface IAbstractMarkupDataContainer : IList<IAbstractMarkupData>
    {
    }

    public interface IText : IAbstractMarkupData
    {
    }

    public interface ITagPair : IAbstractMarkupData, IAbstractMarkupDataContainer
    {
    }

    public interface IPlaceholderTag : IAbstractMarkupData
    {
    }

    public interface ILocationMarker : IAbstractMarkupData
    {
    }

    public interface ICommentMarker : IAbstractMarkupData, IAbstractMarkupDataContainer
    {
    }

    public interface IOtherMarker : IAbstractMarkupData, IAbstractMarkupDataContainer
    {
    }

    public interface ILockedContent : IAbstractMarkupData
    {
        IAbstractMarkupDataContainer Content { get; }
    }

    public enum RevisionType
    {
        Insert,
        Unchanged,
        FeedbackComment,
        FeedbackAdded
    }

    public interface IRevisionProperties
    {
        RevisionType RevisionType { get; }
    }

    public interface IRevisionMarker : IAbstractMarkupData, IAbstractMarkupDataContainer
    {
        IRevisionProperties Properties { get; }
    }

    public interface ITranslationOrigin
    {
        byte MatchPercent { get; }
        string OriginType { get; }
        ITranslationOrigin OriginBeforeAdaptation { get; }
    }

    public interface ISegmentPairProperties
    {
        SegmentId Id { get; }
        bool IsLocked { get; }
        ITranslationOrigin TranslationOrigin { get; }
    }

    public interface ISegment : IAbstractMarkupData, IAbstractMarkupDataContainer
    {
        ISegmentPairProperties Properties { get; }
    }

    public interface ISegmentPair
    {
        ISegment Source { get; }
        ISegment Target { get; }
        ISegmentPairProperties Properties { get; }
    }

    public interface IParagraphUnit
    {
        IEnumerable<ISegmentPair> SegmentPairs { get; }
    }

    public interface IDocumentItemFactory
    {
    }

    public interface IFileProperties
    {
    }

    public interface IDocumentProperties
    {
        Language SourceLanguage { get; }
        Language TargetLanguage { get; }
    }

    public interface IBilingualContentMessageReporter
    {
        void ReportMessage(object source, string origin, ErrorLevel level, string message, string locationDescription);
    }

    public interface IBilingualContentHandler
    {
        void Initialize(IDocumentProperties documentInfo);
        void ProcessParagraphUnit(IParagraphUnit paragraphUnit);
        void FileComplete();
        void Complete();
    }
}

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    using Garletor.FileTypeSupport.Framework.BilingualApi;

    public class Text : IText
    {
        public Text(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public void AcceptVisitor(IMarkupDataVisitor visitor) => visitor.VisitText(this);

        public override string ToString() => Value;
    }

    public class SegmentPairProperties : ISegmentPairProperties
    {
        public SegmentId Id { get; set; }
        public bool IsLocked { get; set; }
        public ITranslationOrigin TranslationOrigin { get; set; }
    }

    public class Segment : List<IAbstractMarkupData>, ISegment
    {
        public Segment(ISegmentPairProperties properties, params IAbstractMarkupData[] content) : base(content)
        {
            Properties = properties;
        }

        public ISegmentPairProperties Properties { get; }

        public void AcceptVisitor(IMarkupDataVisitor visitor) => visitor.VisitSegment(this);

        public override string ToString() => string.Concat(this.Select(item => item.ToString()));
    }

    public class SegmentPair : ISegmentPair
    {
        /// <summary>
        /// A pair of plain-text segments sharing one set of properties.
        /// </summary>
        public SegmentPair(string id, string source, string target)
        {
            Properties = new SegmentPairProperties { Id = new SegmentId(id) };
            Source = new Segment(Properties, new Text(source));
            Target = new Segment(Properties, new Text(target));
        }

        public ISegment Source { get; }
        public ISegment Target { get; }
        public ISegmentPairProperties Properties { get; }
    }

    public class ParagraphUnit : IParagraphUnit
    {
        public ParagraphUnit(IEnumerable<ISegmentPair> segmentPairs)
        {
            SegmentPairs = segmentPairs.ToList();
        }

        public IEnumerable<ISegmentPair> SegmentPairs { get; }
    }

    public class DocumentProperties : IDocumentProperties
    {
        public Language SourceLanguage { get; set; }
        public Language TargetLanguage { get; set; }
    }

    /// <summary>
    /// Keeps the messages reported to it, in order.
    /// </summary>
    public class MessageReporter : IBilingualContentMessageReporter
    {
        public List<string> Messages { get; } = new List<string>();

        public void ReportMessage(object source, string origin, ErrorLevel level, string message, string locationDescription)
        {
            Messages.Add($"{level}: {message} ({locationDescription})");
        }
    }
}
