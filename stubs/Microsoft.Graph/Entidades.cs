// Stand-in for the Microsoft.Graph model classes (client library 1.x-4.x) that the parts read and
// write: calendars, events and drive items, as plain property holders.
using System;
using System.Collections.Generic;

namespace Microsoft.Graph
{
    /// <summary>
    /// Calendars, events and drive items are held as bare auto-properties with no JSON attributes.
    /// The Graph models carry those attributes, so nothing here shapes how these objects are
    /// serialized.
    /// </summary>
    public abstract class Entity
    {
        public string Id { get; set; }

        public string ODataType { get; set; }

        public IDictionary<string, object> AdditionalData { get; set; }
    }

    public class Calendar : Entity
    {
        public string Name { get; set; }

        public bool? CanEdit { get; set; }
    }

    public enum BodyType
    {
        Text = 0,
        Html = 1
    }

    public class ItemBody
    {
        public BodyType? ContentType { get; set; }

        public string Content { get; set; }
    }

    public class DateTimeTimeZone
    {
        public string DateTime { get; set; }

        public string TimeZone { get; set; }
    }

    public class Location
    {
        public string DisplayName { get; set; }
    }

    public class Event : Entity
    {
        public string Subject { get; set; }

        public ItemBody Body { get; set; }

        public string BodyPreview { get; set; }

        public DateTimeTimeZone Start { get; set; }

        public DateTimeTimeZone End { get; set; }

        public Location Location { get; set; }

        public bool? IsAllDay { get; set; }

        public bool? IsReminderOn { get; set; }

        public int? ReminderMinutesBeforeStart { get; set; }

        public bool? IsCancelled { get; set; }

        public DateTimeOffset? CreatedDateTime { get; set; }

        public DateTimeOffset? LastModifiedDateTime { get; set; }
    }

    public class FileSystemInfo
    {
        public DateTimeOffset? CreatedDateTime { get; set; }

        public DateTimeOffset? LastModifiedDateTime { get; set; }
    }

    public class Folder
    {
        public int? ChildCount { get; set; }
    }

    public class ItemReference
    {
        public string DriveId { get; set; }

        public string Id { get; set; }

        public string Path { get; set; }
    }

    public class DriveItem : Entity
    {
        public string Name { get; set; }

        public long? Size { get; set; }

        public string WebUrl { get; set; }

        public DateTimeOffset? CreatedDateTime { get; set; }

        public DateTimeOffset? LastModifiedDateTime { get; set; }

        public FileSystemInfo FileSystemInfo { get; set; }

        public Folder Folder { get; set; }

        public ItemReference ParentReference { get; set; }
    }
}
