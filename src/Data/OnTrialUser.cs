/*
 * Holds one row of per-user activity for a trial account, covering sign-up and sign-in dates, a
 * sign-in count, a verification flag and usage tallies for documents, forms, envelopes, jobs and
 * storage. Each value is a get/set property over a private field with no logic. Every value except
 * id is nullable, so a missing figure reads as null rather than zero.
 */
using System;

namespace Groupdocs.Data
{
  public class OnTrialUser
  {
    private decimal _id;
    private string _username;
    /// <summary>
    /// Null when the date was not recorded.
    /// </summary>
    private DateTime? _signupdate;
    private DateTime? _signindate;
    private int? _signincount;
    /// <summary>
    /// IsVerified is an int? rather than a bool, so it can hold null or any number; the class
    /// attaches no meaning to particular values.
    /// </summary>
    private int? _isVerified;
    private int? _documentCount;
    private int? _documentsViewed;
    private int? _embeddedDocumentsViewed;
    private int? _documentsConverted;
    private int? _documentsAssembled;
    private int? _documentsPrinted;
    private int? _questionnairesCreated;
    private int? _envelopesCreated;
    private int? _jobCount;
    /// <summary>
    /// SpaceUsed is the only long tally, so it can hold totals beyond int range.
    /// </summary>
    private long? _spaceUsed;
    private int? _signatureFormsCreated;
    private int? _signedForms;

    /// <summary>
    /// The first five properties keep lowercase names (id, username, signupdate, signindate,
    /// signincount), while the rest are PascalCase; code that binds to them by name has to match
    /// this casing exactly.
    /// </summary>
    public decimal id
    {
      get { return _id; }
      set { _id = value; }
    }

    public string username
    {
      get { return _username; }
      set { _username = value; }
    }

    public DateTime? signupdate
    {
      get { return _signupdate; }
      set { _signupdate = value; }
    }

    public DateTime? signindate
    {
      get { return _signindate; }
      set { _signindate = value; }
    }

    public int? signincount
    {
      get { return _signincount; }
      set { _signincount = value; }
    }

    public int? IsVerified
    {
      get { return _isVerified; }
      set { _isVerified = value; }
    }

    public int? DocumentCount
    {
      get { return _documentCount; }
      set { _documentCount = value; }
    }

    public int? DocumentsViewed
    {
      get { return _documentsViewed; }
      set { _documentsViewed = value; }
    }

    public int? EmbeddedDocumentsViewed
    {
      get { return _embeddedDocumentsViewed; }
      set { _embeddedDocumentsViewed = value; }
    }

    public int? DocumentsConverted
    {
      get { return _documentsConverted; }
      set { _documentsConverted = value; }
    }

    public int? DocumentsAssembled
    {
      get { return _documentsAssembled; }
      set { _documentsAssembled = value; }
    }

    public int? DocumentsPrinted
    {
      get { return _documentsPrinted; }
      set { _documentsPrinted = value; }
    }

    public int? QuestionnairesCreated
    {
      get { return _questionnairesCreated; }
      set { _questionnairesCreated = value; }
    }

    public int? EnvelopesCreated
    {
      get { return _envelopesCreated; }
      set { _envelopesCreated = value; }
    }

    public int? JobCount
    {
      get { return _jobCount; }
      set { _jobCount = value; }
    }

    public long? SpaceUsed
    {
      get { return _spaceUsed; }
      set { _spaceUsed = value; }
    }

    public int? SignatureFormsCreated
    {
      get { return _signatureFormsCreated; }
      set { _signatureFormsCreated = value; }
    }

    public int? SignedForms
    {
      get { return _signedForms; }
      set { _signedForms = value; }
    }
  }
}
