/*
 * Models the Message task element: Text and Importance are grid properties stored as XML
 * attributes, and Importance is checked against the MessageImportance enum. Validate sends
 * Importance values to ValidateImportance and every other property to the base check.
 * ValidateAttributes gives the base attribute check its lists of required and optional names. An
 * absent Importance reads back as normal.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using BuildSidekick.ProjectDOM;
using System.Xml;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
    [AssociateAttribute(RuntimeVersion.Framework35, "Message", "Microsoft.Build.Tasks.Message")]
    [HelpAttribute("2293309d-42b6-46dc-9684-8c146f66bc28")]
    public class MessageElement : TaskElement
    {
        #region PropertyConstants
        const string cTextAttribute = "Text";
        const string cImportanceAttribute = "Importance";
        #endregion //PropertyConstants

        #region Constructors
        public MessageElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        #endregion Constructors

        #region Properties


        [Category("Input Parameters")]
        [Description("Text of the message")]
        public string Text
        {
            get { return GetAttributeValue(cTextAttribute); }
            set { SetAttributeValue(cTextAttribute, value); }
        }

        [Category("Input Parameters")]
        [Description("Importance of the message. The setting also affects the color of the message as it appears in the console log")]
        [TypeConverter(typeof(BuildSidekickImportanceConverter))]
        [DisplayName("Importance")]
        public string Importance
        {
            // An unset or empty attribute reads as MessageImportance.normal.ToString(), so the
            // grid shows "normal" even though the getter writes nothing to the XML.
            get 
            {
                string importance = GetAttributeValue(cImportanceAttribute);

                if (string.IsNullOrEmpty(importance))
                {
                    return MessageImportance.normal.ToString();
                }
                else
                {
                    return importance;
                }
            }
            set { SetAttributeValue(cImportanceAttribute, value); }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Accepts values in this order: anything CheckForPropertyItemItemMetadata recognises, then
        /// a null or empty value, then any string that Enum.Parse matches to a MessageImportance
        /// member ignoring case, so "NORMAL" passes.
        /// </summary>
        private bool ValidateImportance(string propertyValue)
        {
            if (CheckForPropertyItemItemMetadata(propertyValue) == true)
            {
                return true;
            }

            if (string.IsNullOrEmpty(propertyValue) == true)
            {
                //Empty is ok
                return true;
            }

            try
            {
                // The empty check above matters because Enum.Parse throws on null, and every parse
                // failure lands in the catch.
                Enum.Parse(typeof(MessageImportance), propertyValue, true);
            }
            catch
            {
                // The failure is reported under the Importance attribute name with an empty
                // message list, and false is returned.
                NotifyTypeValidationFailed(new List<LogMessage>(), MessageElement.cImportanceAttribute);
                return false;
            }

            return true;
        }
        #endregion

        #region Overrides
        public override bool Validate(string propertyName, string propertyValue)
        {
            if (propertyName == MessageElement.cImportanceAttribute)
            {
                return ValidateImportance(propertyValue);
            }
            else
            {
                return base.Validate(propertyName, propertyValue);
            }
        }

        /// <summary>
        /// Text is the only required attribute, while Condition, Importance and ContinueOnError are
        /// optional. A new Message attribute needs its name added to one of these lists, since only
        /// these lists reach the base check.
        /// </summary>
        protected override bool ValidateAttributes(List<LogMessage> messages)
        {
            List<string> optionalAttributes = new List<string>();
            List<string> requiredAttributes = new List<string>();

            requiredAttributes.AddRange(new string[] { 
                                cTextAttribute
            });

            optionalAttributes.AddRange(new string[] { 
                                "Condition", cImportanceAttribute,"ContinueOnError",
            });

            return base.ValidateAttributes(optionalAttributes, requiredAttributes, messages);
        }
        #endregion
    }
}
