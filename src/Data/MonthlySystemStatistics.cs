namespace Groupdocs.Data
{
    /// <summary>
    /// Monthly system statistics
    /// </summary>
    public class MonthlySystemStatistics
    {
        /// <summary>
        /// Year
        /// </summary>
        private int year;

        /// <summary>
        /// Month
        /// </summary>
        private int month;

        /// <summary>
        /// Total users
        /// </summary>
        private int? totalUsers;

        /// <summary>
        /// Total documents
        /// </summary>
        private int? totalDocuments;

        /// <summary>
        /// Total viewed documents
        /// </summary>
        private int? totalViewedDocuments;

        /// <summary>
        /// Total converted documents
        /// </summary>
        private int? totalConvertedDocuments;

        /// <summary>
        /// Total assembled documents
        /// </summary>
        private int? totalAssembledDocuments;

        /// <summary>
        /// Total shared documents
        /// </summary>
        private int? totalSharedDocuments;

        /// <summary>
        /// Total shared folders
        /// </summary>
        private int? totalSharedFolders;

        /// <summary>
        /// Total envelopes
        /// </summary>
        private int? totalEnvelopes;

        /// <summary>
        /// Total signed envelopes
        /// </summary>
        private int? totalSignedEnvelopes;

        /// <summary>
        /// Total compared documents
        /// </summary>
        private int? totalComparedDocuments;

        /// <summary>
        /// Total annotated documents
        /// </summary>
        private int? totalAnnotatedDocuments;

        /// <summary>
        /// Total annotations
        /// </summary>
        private int? totalAnnotations;

        /// <summary>
        /// Total annotation replies
        /// </summary>
        private int? totalAnnotationReplies;

        /// <summary>
        /// Total questionnaires
        /// </summary>
        private int? totalQuestionnaires;

        /// <summary>
        /// Total signature forms
        /// </summary>
        private int? totalSignatureForms;

        /// <summary>
        /// Total signed forms
        /// </summary>
        private int? totalSignedForms;

        /// <summary>
        /// Gets or sets year
        /// </summary>
        /// <value>
        /// The Year
        /// </value>
        public int Year
        {
            // Returns 0 until set, because the field is a plain int with no initial value.
            get
            {
                return this.year;
            }

            // Stores any int as given. Nothing here limits the year to a plausible range.
            set
            {
                this.year = value;
            }
        }

        /// <summary>
        /// Gets or sets month
        /// </summary>
        /// <value>
        /// The Month
        /// </value>
        public int Month
        {
            // Returns 0 until set, which is not a month, so an unset month looks the same as a
            // month that was stored as 0.
            get
            {
                return this.month;
            }

            // No check keeps the value within 1 to 12; that rule rests with whoever fills the
            // record.
            set
            {
                this.month = value;
            }
        }

        /// <summary>
        /// Gets or sets total users
        /// </summary>
        /// <value>
        /// The TotalUsers
        /// </value>
        public int? TotalUsers
        {
            // Null until set. Null and zero stay distinct, so a report can tell a count that was
            // never filled from one that is truly zero.
            get
            {
                return this.totalUsers;
            }

            // Accepts null, which clears the count instead of setting it to zero.
            set
            {
                this.totalUsers = value;
            }
        }

        /// <summary>
        /// Gets or sets total documents
        /// </summary>
        /// <value>
        /// The TotalDocuments
        /// </value>
        public int? TotalDocuments
        {
            // Like every count in this record, this can be null. Callers that sum or format it
            // must handle that case first, since adding null to an int? yields null.
            get
            {
                return this.totalDocuments;
            }

            // No lower bound is enforced, so a negative count is stored unchanged.
            set
            {
                this.totalDocuments = value;
            }
        }

        /// <summary>
        /// Gets or sets total viewed documents
        /// </summary>
        /// <value>
        /// The TotalViewedDocuments
        /// </value>
        public int? TotalViewedDocuments
        {
            get
            {
                return this.totalViewedDocuments;
            }

            set
            {
                this.totalViewedDocuments = value;
            }
        }

        /// <summary>
        /// Gets or sets total converted documents
        /// </summary>
        /// <value>
        /// The TotalConvertedDocuments
        /// </value>
        public int? TotalConvertedDocuments
        {
            get
            {
                return this.totalConvertedDocuments;
            }

            set
            {
                this.totalConvertedDocuments = value;
            }
        }

        /// <summary>
        /// Gets or sets total assembled documents
        /// </summary>
        /// <value>
        /// The TotalAssembledDocuments
        /// </value>
        public int? TotalAssembledDocuments
        {
            get
            {
                return this.totalAssembledDocuments;
            }

            set
            {
                this.totalAssembledDocuments = value;
            }
        }

        /// <summary>
        /// Gets or sets total shared documents
        /// </summary>
        /// <value>
        /// The TotalSharedDocuments
        /// </value>
        public int? TotalSharedDocuments
        {
            get
            {
                return this.totalSharedDocuments;
            }

            set
            {
                this.totalSharedDocuments = value;
            }
        }

        /// <summary>
        /// Gets or sets total shared folders
        /// </summary>
        /// <value>
        /// The TotalSharedFolders
        /// </value>
        public int? TotalSharedFolders
        {
            get
            {
                return this.totalSharedFolders;
            }

            set
            {
                this.totalSharedFolders = value;
            }
        }

        /// <summary>
        /// Gets or sets total envelopes
        /// </summary>
        public int? TotalEnvelopes
        {
            // Null until set, even when the other counts in the same month are filled.
            get
            {
                return this.totalEnvelopes;
            }

            set
            {
                this.totalEnvelopes = value;
            }
        }

        /// <summary>
        /// Gets or sets total signed envelopes
        /// </summary>
        public int? TotalSignedEnvelopes
        {
            // Read and written on its own. Nothing here ties it to the envelope total, so keeping
            // the two consistent is up to the caller.
            get
            {
                return this.totalSignedEnvelopes;
            }

            set
            {
                this.totalSignedEnvelopes = value;
            }
        }

        /// <summary>
        /// Gets or sets total compared documents
        /// </summary>
        /// <value>
        /// The TotalComparedDocuments
        /// </value>
        public int? TotalComparedDocuments
        {
            get
            {
                return this.totalComparedDocuments;
            }

            set
            {
                this.totalComparedDocuments = value;
            }
        }

        /// <summary>
        /// Gets or sets total annotated documents
        /// </summary>
        /// <value>
        /// The TotalAnnotatedDocuments
        /// </value>
        public int? TotalAnnotatedDocuments
        {
            get
            {
                return this.totalAnnotatedDocuments;
            }

            set
            {
                this.totalAnnotatedDocuments = value;
            }
        }

        /// <summary>
        /// Gets or sets total annotations
        /// </summary>
        /// <value>
        /// The TotalAnnotations
        /// </value>
        public int? TotalAnnotations
        {
            get
            {
                return this.totalAnnotations;
            }

            set
            {
                this.totalAnnotations = value;
            }
        }

        /// <summary>
        /// Gets or sets total annotation replies
        /// </summary>
        /// <value>
        /// The TotalAnnotationReplies
        /// </value>
        public int? TotalAnnotationReplies
        {
            get
            {
                return this.totalAnnotationReplies;
            }

            set
            {
                this.totalAnnotationReplies = value;
            }
        }

        /// <summary>
        /// Gets or sets total questionnaires
        /// </summary>
        public int? TotalQuestionnaires
        {
            // Null until set, like the other counts.
            get
            {
                return this.totalQuestionnaires;
            }
            set
            {
                this.totalQuestionnaires = value;
            }
        }

        /// <summary>
        /// Gets or sets total signature forms
        /// </summary>
        /// <value>
        /// The TotalSignatureForms
        /// </value>
        public int? TotalSignatureForms
        {
            // Read and written on its own. Nothing here ties it to the signed-forms count, so
            // keeping the two consistent is up to the caller.
            get
            {
                return this.totalSignatureForms;
            }
            set
            {
                this.totalSignatureForms = value;
            }
        }

        /// <summary>
        /// Gets or sets total signed forms
        /// </summary>
        /// <value>
        /// The TotalSignedForms
        /// </value>
        public int? TotalSignedForms
        {
            get
            {
                return this.totalSignedForms;
            }
            set
            {
                this.totalSignedForms = value;
            }
        }
    }
}
