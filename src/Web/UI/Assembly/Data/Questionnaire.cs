/*
 * Describes a stored questionnaire as an IEntity: numeric id, a guid kept as text, name,
 * description, page descriptions and an optional modification time. Every member is a plain
 * get/set property with no checks or defaults beyond those of its type.
 */
using System;
using Groupdocs.Api.Contract;
using Groupdocs.Data;

namespace Groupdocs.Web.UI.Assembly.Data
{
    public class Questionnaire : IEntity
    {
        private long m_id;
        /// <summary>
        /// Held as a string, so no guid format is enforced; any text, null included, is accepted.
        /// </summary>
        private string m_guid;
        private string m_name;
        private string m_description;
        private QuestionnairePageInfo[] m_pages;
        /// <summary>
        /// Nullable, so the default constructor leaves it null until a caller sets a time.
        /// </summary>
        private DateTime? m_modifiedOn;

        public Questionnaire()
        {
        }

        public long Id
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        public string Guid
        {
            get
            {
                return m_guid;
            }
            set
            {
                m_guid = value;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public string Description
        {
            get
            {
                return m_description;
            }
            set
            {
                m_description = value;
            }
        }

        /// <summary>
        /// The array is stored by reference; later changes to its elements show through this
        /// property.
        /// </summary>
        public QuestionnairePageInfo[] Pages
        {
            get
            {
                return m_pages;
            }
            set
            {
                m_pages = value;
            }
        }

        public DateTime? ModifiedOn
        {
            get
            {
                return m_modifiedOn;
            }
            set
            {
                m_modifiedOn = value;
            }
        }
    }
}
