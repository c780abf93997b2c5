/*
 * Holds a postal and contact address and fills it from an XML node whose child elements carry the
 * values. Each setter passes its value through GlobalDefs.GetLengthCheckedValue with a limit for
 * that field. FromGalileosXml reads the child elements one by one through GetText, which trims
 * them and turns missing or blank elements into null. It then reports whether any field ended up
 * non-empty. ID and LastModified have no setters and are never changed here.
 */
using System;
using System.Xml;

namespace Norvalin.Isa.Domain
{
    public class Address
    {
        #region Members

        public virtual long ID
        {
            get { return _ID; }
        }
        private long _ID;

        public virtual DateTime LastModified
        {
            get { return _LastModified; }
        }
        private DateTime _LastModified;

        public virtual String Name
        {
            get { return _Name; }
            set { _Name = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length100); }
        }
        private String _Name;

        public virtual String Line1
        {
            get { return _Line1; }
            set { _Line1 = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length100); }
        }
        private String _Line1;

        public virtual String Street
        {
            get { return _Street; }
            set { _Street = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length100); }
        }
        private String _Street;

        public virtual String AdditionalLine
        {
            get { return _AdditionalLine; }
            set { _AdditionalLine = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length100); }
        }
        private String _AdditionalLine;

        public virtual String ZipCode
        {
            get { return _ZipCode; }
            set { _ZipCode =  GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length15); }
        }
        private String _ZipCode;

        public virtual String City
        {
            get { return _City; }
            set { _City = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length100);}
        }
        private String _City;

        public virtual String State
        {
            get { return _State; }
            set { _State =  GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Lenght50);}
        }
        private String _State;

        public virtual String Phone
        {
            get { return _Phone; }
            set { _Phone = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Lenght50);}
        }
        private String _Phone;

        public virtual String Fax
        {
            get { return _Fax; }
            set { _Fax = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Lenght50); }
        }
        private String _Fax;

        public virtual String PhoneAlternative
        {
            get { return _PhoneAlternative; }
            set { _PhoneAlternative = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Lenght50); }
        }
        private String _PhoneAlternative;

        public virtual String Country
        {
            get { return _Country; }
            set { _Country = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length100); }
        }
        private String _Country;

        public virtual String CountryCode
        {
            get { return _CountryCode; }
            set { _CountryCode = GlobalDefs.GetLengthCheckedValue(value, 3 /* 3 is defined in the mapping */); }
        }
        private String _CountryCode;

        public virtual String EMail
        {
            get { return _EMail; }
            set { _EMail = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length100); }
        }
        private String _EMail;

        public virtual String CustomsTaxID
        {
            get { return _CustomsTaxID; }
            set { _CustomsTaxID = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Lenght50);}
        }
        private String _CustomsTaxID;

        public virtual String NorvalinCustomerNo
        {
            get { return _NorvalinCustomerNo; }
            set { _NorvalinCustomerNo = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length20);}
        }
        private String _NorvalinCustomerNo;

        #endregion

        #region loading and saving as xml

        /// <summary>
        /// Initializes the properties of the instance with data from a xml node.
        /// </summary>
        /// <param name="addressNode"> The xml node to read from.</param>
        /// <returns>True if at leats one data element was found, false othewise (as in first time import or empty content).</returns>
        public virtual bool FromGalileosXml(XmlNode addressNode)
        {
            // A null node leaves every property as it was and reports false.
            if (addressNode == null)
            {
                return false;
            }
            // result becomes true as soon as any field read below is non-empty, and it never goes
            // back to false.
            bool result = false;

            // A bare name in SelectSingleNode matches only direct child elements, and the first
            // one wins if there are several. Every field is overwritten even when its element is
            // missing, so a value set earlier becomes null. The check reads the property back, so
            // it sees the value after the setter's length handling.
            this.Name = GetText(addressNode.SelectSingleNode("Name"));
            if (this.Name != null && this.Name.Length > 0)
            {
                result = true;
            }

            this.Line1 = GetText(addressNode.SelectSingleNode("Line1"));
            if (this.Line1 != null && this.Line1.Length > 0)
            {
                result = true;
            }

            // The XML names differ from the property names here: Line2 fills Street, and Line3
            // fills AdditionalLine.
            this.Street = GetText(addressNode.SelectSingleNode("Line2"));
            if (this.Street != null && this.Street.Length > 0)
            {
                result = true;
            }


            this.AdditionalLine = GetText(addressNode.SelectSingleNode("Line3"));
            if (this.AdditionalLine != null && this.AdditionalLine.Length > 0)
            {
                result = true;
            }

            this.City = GetText(addressNode.SelectSingleNode("City"));
            if (this.City != null && this.City.Length > 0)
            {
                result = true;
            }

            this.State = GetText(addressNode.SelectSingleNode("State"));
            if (this.State != null && this.State.Length > 0)
            {
                result = true;
            }

            this.Country = GetText(addressNode.SelectSingleNode("Country"));
            if (this.Country != null && this.Country.Length > 0)
            {
                result = true;
            }

            this.CountryCode = GetText(addressNode.SelectSingleNode("CountryCode"));
            if (this.CountryCode != null && this.CountryCode.Length > 0)
            {
                result = true;
            }

            // PCode fills ZipCode, which has the shorter GlobalDefs.Length15 limit.
            this.ZipCode = GetText(addressNode.SelectSingleNode("PCode"));
            if (this.ZipCode != null && this.ZipCode.Length > 0)
            {
                result = true;
            }

            this.Phone = GetText(addressNode.SelectSingleNode("Phone"));
            if (this.Phone != null && this.Phone.Length > 0)
            {
                result = true;
            }

            // PhoneAlt fills PhoneAlternative, and Email fills EMail.
            this.PhoneAlternative = GetText(addressNode.SelectSingleNode("PhoneAlt"));
            if (this.PhoneAlternative != null && this.PhoneAlternative.Length > 0)
            {
                result = true;
            }

            this.EMail = GetText(addressNode.SelectSingleNode("Email"));
            if (this.EMail != null && this.EMail.Length > 0)
            {
                result = true;
            }

            // CustomerID fills NorvalinCustomerNo, and UstID fills CustomsTaxID.
            this.NorvalinCustomerNo = GetText(addressNode.SelectSingleNode("CustomerID"));
            if (this.NorvalinCustomerNo != null && this.NorvalinCustomerNo.Length > 0)
            {
                result = true;
            }

            this.CustomsTaxID = GetText(addressNode.SelectSingleNode("UstID"));
            if (this.CustomsTaxID != null && this.CustomsTaxID.Length > 0)
            {
                result = true;
            }

            this.Fax = GetText(addressNode.SelectSingleNode("Fax"));
            if (this.Fax != null && this.Fax.Length > 0)
            {
                result = true;
            }

            // Example: a node whose only child is <City>  abc  </City> sets City to "abc" and
            // every other field to null, and returns true. A node whose children hold only
            // whitespace sets all fields to null and returns false.
            return result;
        }

        /// <summary>
        /// Returns the trimmed inner text, or null when the node is missing or holds only
        /// whitespace. For example, "  abc " gives "abc" and "   " gives null. Inner text also
        /// takes in the text of any nested elements.
        /// </summary>
        private String GetText(XmlNode node)
        {
            if (node != null && node.InnerText.Trim().Length > 0)
            {
                return node.InnerText.Trim();
            }
            return null;
        }

        #endregion
    }
}
