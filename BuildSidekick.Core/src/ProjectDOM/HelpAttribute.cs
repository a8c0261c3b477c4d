/*
 * An attribute, allowed several times on one class, that links the class to help either by an ID
 * or by a URL; whichever of the two is not given is left as an empty string.
 */
using System;

namespace BuildSidekick.ProjectDOM
{
    //
    // Help ID of the element class.
    //
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class HelpAttribute : Attribute
    {
        private string _id;
        private string _url;

        public string Url
        {
            get 
            {
                return _url;
            }
        }

        public string ID
        {
            get 
            {
                return _id;
            }
        }

        public HelpAttribute(string id)
        {
            _id  = id;
            _url = string.Empty;
        }

        /// <summary>
        /// The flag decides which field receives the string: true stores it as Url, false stores it
        /// as ID. For example, ("x", false) acts like HelpAttribute("x").
        /// </summary>
        public HelpAttribute(string url, bool urlSpecified)
        {
            if (urlSpecified)
            {
                _url = url;
                _id  = string.Empty;
            }
            else
            {
                _id  = url;
                _url = string.Empty;
            }
        }
    }
}
