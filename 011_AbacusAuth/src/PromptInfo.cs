/*
 * A serializable value type bundling what a prompt request needs: the prompt text, field id,
 * default value, masking flags and the accepted value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
    /// structure of information required to send request for prompting
/// </summary>
    [Serializable()]
    public struct PromptInfo
    {
        public PromptInfo(string prm, string fld, string def, bool mask, bool maskspec, bool masknonblank, string val)
        {
            prompt = prm;
            fieldID = fld;
            defaultValue = def;
            maskInput = mask;
            maskInputSpecified = maskspec;
            // Stores the inverse of masknonblank, so passing true leaves maskInputBlank false.
            maskInputBlank = !masknonblank;
            validValue = val;
        }
        public string prompt;
        public string fieldID;
        public string defaultValue;
        public bool maskInput;
        public bool maskInputSpecified;
        public bool maskInputBlank;
        public string validValue;
    }
