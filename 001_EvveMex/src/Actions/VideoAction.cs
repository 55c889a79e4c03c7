/*
 * Models video actions stored as small XML documents. Each document has an action root that holds
 * a numeric actiontype and elements specific to that type. Each concrete action writes itself with
 * ToXml. VideoActionBase.CreateFromXML reads the actiontype, maps it to the VideoAction enum and
 * passes the same document to the matching subclass parser. Parsers return null when elements are
 * missing or values do not parse, but a non-empty string that is not well-formed XML makes
 * XDocument.Parse throw.
 */
using System;
using System.Xml.Linq;
using EvveMex.Enums;
using System.Globalization;

namespace EvveMex.Actions
{
    public abstract class VideoActionBase
    {
        /// <summary>
        /// Element names shared by every subclass: XML_Action is the root that ToXml writes, and
        /// XML_ActionType holds the enum's integer value, which ParseActionType reads back.
        /// </summary>
        public const string XML_ActionType = "actiontype";
        public const string XML_Action = "action";

        public abstract XDocument ToXml();

        public static bool Validate(string actionConfig, out string errorMessage)
        {
            errorMessage = string.Empty;
            return true;
        }

        public static bool Validate(XDocument actionConfig, out string errorMessage)
        {
            errorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Returns Unknown for a null document, a missing root or actiontype element, non-integer
        /// text, or an integer that matches no VideoAction member.
        /// </summary>
        private static VideoAction ParseActionType(XDocument actionConfig)
        {
            VideoAction action = VideoAction.Unknown;

            if (actionConfig != null)
            {
                XElement root = actionConfig.Root;

                if (root != null)
                {
                    XElement actionTypeElement = root.Element(XML_ActionType);
                    if (actionTypeElement != null)
                    {
                        int actionTypeId = -1;
                        if (int.TryParse(actionTypeElement.Value, out actionTypeId))
                        {
                            // Matching against each declared member, rather than casting the
                            // integer, keeps undeclared numbers from becoming an enum value and
                            // leaves them as Unknown.
                            foreach (VideoAction val in Enum.GetValues(typeof(VideoAction)))
                            {
                                if (actionTypeId == (int)val)
                                {
                                    action = val;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return action;
        }

        public static VideoActionBase CreateFromXML(XDocument actionConfig)
        {
            VideoActionBase action = null;

            VideoAction actionType = ParseActionType(actionConfig);
            // Only DisplayVideoClip and GotoPreset are dispatched; Unknown and every other type,
            // DisplayLiveVideo included, yield null.
            switch (actionType)
            {
                case VideoAction.DisplayVideoClip:
                    action = DisplayVideoClipAction.CreateFromXML(actionConfig);
                    break;
                case VideoAction.GotoPreset:
                    action = GotoPresetAction.CreateFromXML(actionConfig);
                    break;
                default:
                    break;
            }

            return action;
        }

        public static VideoActionBase CreateFromXML(string actionConfig)
        {
            VideoActionBase action = null;

            // Null or empty text yields null; any other text goes through XDocument.Parse, so
            // malformed XML surfaces as an XmlException instead of null.
            if (!string.IsNullOrEmpty(actionConfig))
            {
                action = CreateFromXML(XDocument.Parse(actionConfig));
            }

            return action;
        }
    }

    public class DisplayVideoClipAction : VideoActionBase
    {
        private const string XML_RETRIEVAL_TIME = "retrievaltime";

        private DateTime _RetrievalTime = new DateTime();
        
        public DateTime RetrievalTime
        {
            get
            {
                return _RetrievalTime;
            }
            set
            {
                // Normalizes every stored time to UTC; a value whose Kind is Unspecified is
                // treated as local time by ToUniversalTime.
                _RetrievalTime = value.ToUniversalTime();
            }
        }

        /// <summary>
        /// -1 means not specified; ToXml leaves out both event elements only when PreEvent and
        /// PostEvent are both negative.
        /// </summary>
        public int PreEvent
        {
            get;
            set;
        }

        public int PostEvent
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to the current local time, which the RetrievalTime setter converts to UTC, and
        /// to no pre or post event values.
        /// </summary>
        public DisplayVideoClipAction() 
            : this(DateTime.Now, -1, -1)
        {
        }

        public DisplayVideoClipAction(DateTime retrievalTime)
            : this(retrievalTime, -1, -1)
        {
        }

        public DisplayVideoClipAction(DateTime retrievalTime, int preevent, int postevent) 
            : base()
        {
            this.RetrievalTime = retrievalTime;
            this.PreEvent = preevent;
            this.PostEvent = postevent;
        }
        #region Abstract Methoed overrides

        public override XDocument ToXml()
        {
            // If a preevent or postevent is not specified: 
            //      do not specify a preposttime attribute.
            // else
            //      specify a separate preevent and postevent.
            object[] preposttime = null;
            // If either value is non-negative, both elements are written, so PreEvent 5 with
            // PostEvent -1 produces preevent 5 and postevent -1.
            if (this.PreEvent >= 0 || this.PostEvent >= 0)
            {
                preposttime = new[] { new XElement("preevent", PreEvent), new XElement("postevent", PostEvent) };
            }
            // A null preposttime adds no content to the action element; the UTC retrieval time is
            // written by LINQ to XML in XML date-time form, which CreateFromXML parses back.
            return new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement(XML_Action,
                    new XElement(XML_ActionType, (int)VideoAction.DisplayVideoClip),
                    new XElement(XML_RETRIEVAL_TIME, this.RetrievalTime),
                    preposttime
                )
            );
        }

        #endregion


        public static DisplayVideoClipAction CreateFromXML(string actionConfig)
        {
            DisplayVideoClipAction action = null;

            if (!string.IsNullOrEmpty(actionConfig))
            {
                action = CreateFromXML(XDocument.Parse(actionConfig));
            }

            return action;
        }

        /// <summary>
        /// Reads only the retrievaltime, preevent and postevent children of the root and ignores
        /// actiontype; a missing or unparseable retrievaltime yields null even when the event
        /// values are valid.
        /// </summary>
        public static DisplayVideoClipAction CreateFromXML(XDocument actionConfig)
        {
            DisplayVideoClipAction action = null;

            if (actionConfig != null)
            {
                XElement root = actionConfig.Root;

                if (root != null)
                {
                    DateTime playTime;
                    int preEvent = -1;
                    int postEvent = -1;

                    XElement timeElement = root.Element(XML_RETRIEVAL_TIME);
                    XElement preEventElement = root.Element("preevent");
                    XElement postEventElement = root.Element("postevent");

                    // A present but non-numeric value keeps -1. The same holds for postevent.
                    if (preEventElement != null && !int.TryParse(preEventElement.Value, out preEvent))
                        preEvent = -1;

                    // Reassigning -1 is needed because int.TryParse writes 0 to its out argument
                    // on failure; an absent element leaves the initial -1 untouched.
                    if (postEventElement != null && !int.TryParse(postEventElement.Value, out postEvent))
                        postEvent = -1;


                    if (timeElement != null)
                    {
                        string retrievalTimeDateTime = timeElement.Value;

                        // AssumeUniversal makes a time without an offset count as UTC, so 12:00 is
                        // read as 12:00 UTC; TryParse returns it as local time, and the setter
                        // converts it back to UTC.
                        if (DateTime.TryParse(retrievalTimeDateTime, null, DateTimeStyles.AssumeUniversal, out playTime))
                        {
                            action = new DisplayVideoClipAction(playTime, preEvent, postEvent);
                        }
                    }
                }
            }

            return action;
        }
    }

    public class GotoPresetAction : VideoActionBase
    {
        private const string XML_PresetId = "presetid";
        /// <summary>
        /// Public mutable field; ToXml writes whatever value it holds, negative values included.
        /// </summary>
        public int PresetId = -1;

        /// <summary>
        /// Private, so instances come only from CreateFromXML or GeneratePresetActionXml.
        /// </summary>
        private GotoPresetAction(int presetId)
            : base()
        {
            PresetId = presetId;
        }

        #region Abstract Methoed overrides

        public override XDocument ToXml()
        {
            return new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement(XML_Action,
                    new XElement(XML_ActionType, (int)VideoAction.GotoPreset),
                    new XElement(XML_PresetId, PresetId)
                )
            );
        }


        #endregion

        public static GotoPresetAction CreateFromXML(string actionConfig)
        {
            GotoPresetAction action = null;

            if (!string.IsNullOrEmpty(actionConfig))
            {
                action = CreateFromXML(XDocument.Parse(actionConfig));
            }

            return action;
        }

        public static GotoPresetAction CreateFromXML(XDocument actionConfig)
        {
            GotoPresetAction action = null;

            if (actionConfig != null)
            {
                XElement root = actionConfig.Root;

                if (root != null)
                {
                    // Like the clip parser, this checks only its own element and not actiontype,
                    // so any document with a presetid child can produce an action.
                    XElement presetIdElement = root.Element(XML_PresetId);

                    if (presetIdElement != null)
                    {
                        string presetIdStr = presetIdElement.Value;
                        int presetId = -1;
                        // A non-numeric presetid keeps -1, so it gives no action.
                        if (!int.TryParse(presetIdStr, out presetId))
                            presetId = -1;
                        // Only non-negative ids produce an action: "4" gives PresetId 4, while
                        // "-2" or "abc" give null.
                        if (presetId > -1)
                        {
                            action = new GotoPresetAction(presetId);
                        }
                    }
                }   
            }

            return action;
        }

        /// <summary>
        /// Skips the non-negative check in CreateFromXML, so a negative id is still serialized, but
        /// reading that XML back returns null.
        /// </summary>
        public static XDocument GeneratePresetActionXml(int presetId)
        {
            return new GotoPresetAction(presetId).ToXml();
        }
    }

    /// <summary>
    /// Has no CreateFromXML, and the base dispatcher has no DisplayLiveVideo case, so this code
    /// writes the XML but never turns it back into an object.
    /// </summary>
    public class LiveVideoAction : VideoActionBase
    {
        private LiveVideoAction()
            : base()
        {
        }

        #region Abstract Methoed overrides

        public override XDocument ToXml()
        {
            return new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement(XML_Action,
                    new XElement(XML_ActionType, (int)VideoAction.DisplayLiveVideo)
                )
            );
        }

        #endregion

        /// <summary>
        /// The only way to obtain this action, since the constructor is private; the XML it returns
        /// holds just the actiontype.
        /// </summary>
        public static XDocument GeneratePresetActionXml()
        {
            return new LiveVideoAction().ToXml();
        }
    }

}
