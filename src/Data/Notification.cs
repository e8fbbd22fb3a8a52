/*
 * Holds one notification record as read/write properties over private fields, with no validation
 * or behaviour of its own.
 */
using System;

namespace Groupdocs.Data
{
  public class Notification
  {
    private decimal _id;
    private string _recipients;
    private string _subject;
    private string _xsltUrl;
    private string _data;
    /// <summary>
    /// Status is nullable, so a record can have no status at all; this class gives its byte values
    /// no meaning.
    /// </summary>
    private byte? _status;
    /// <summary>
    /// RetryCount defaults to 0 and is only changed by whoever sets the property.
    /// </summary>
    private int _retryCount;
    /// <summary>
    /// Both timestamps are nullable, so a record may lack a scheduled time, a processed time or
    /// both.
    /// </summary>
    private DateTime? _scheduledOn;
    private DateTime? _processedOn;

    public decimal Id
    {
      get { return _id; }
      set { _id = value; }
    }

    public string Recipients
    {
      get { return _recipients; }
      set { _recipients = value; }
    }

    public string Subject
    {
      get { return _subject; }
      set { _subject = value; }
    }

    public string XsltUrl
    {
      get { return _xsltUrl; }
      set { _xsltUrl = value; }
    }

    public string Data
    {
      get { return _data; }
      set { _data = value; }
    }

    public byte? Status
    {
      get { return _status; }
      set { _status = value; }
    }

    public int RetryCount
    {
      get { return _retryCount; }
      set { _retryCount = value; }
    }

    public DateTime? ScheduledOn
    {
      get { return _scheduledOn; }
      set { _scheduledOn = value; }
    }

    public DateTime? ProcessedOn
    {
      get { return _processedOn; }
      set { _processedOn = value; }
    }
  }
}
