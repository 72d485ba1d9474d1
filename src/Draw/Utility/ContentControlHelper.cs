/*
 * Reads and updates a ContentControlTag stored as a JSON string in a control's tag. Each Set
 * method parses the existing tag, overwrites one or two fields and serializes the result back, so
 * the fields it doesn't touch survive the round trip. Each Get method parses the tag and pulls out
 * one field, returning an empty string or false when the tag is blank or can't be parsed. Parse
 * failures are logged and never thrown. After a failure the setters rebuild the tag from the new
 * values alone, and the getters fall back to their defaults.
 */
using lanriTor.Word.AddIn.Draw.Model;

using System;

namespace lanriTor.Word.AddIn.Draw.Utility
{
    public class ContentControlHelper
    {
        /// <summary>
        /// A blank primaryGuid or mofile argument keeps the existing value, so SetGuidMofile(tag,
        /// "", "x") changes only Mofile. With a blank tag, though, both are assigned as given,
        /// blanks included.
        /// </summary>
        public static string SetGuidMofile(string tag, string primaryGuid, string mofile)
        {
            ContentControlTag controlTag = new ContentControlTag();
            try
            {
                if (string.IsNullOrWhiteSpace(tag))
                {
                    controlTag.PrimaryGuid = primaryGuid;
                    controlTag.Mofile = mofile;
                }
                else
                {
                    // If the tag is not valid JSON (or is "null"), the catch starts a fresh tag
                    // with the given guid and mofile; the old tag's other fields can't be read.
                    controlTag = JsonHelper.FromJson<ContentControlTag>(tag);
                    if (!string.IsNullOrWhiteSpace(primaryGuid))
                    {
                        controlTag.PrimaryGuid = primaryGuid;
                    }
                    if (!string.IsNullOrWhiteSpace(mofile))
                    {
                        controlTag.Mofile = mofile;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("error", ex);
                controlTag = new ContentControlTag { PrimaryGuid = primaryGuid, Mofile = mofile };
            }

            // A "null" tag with nothing to set comes back as "null".
            return controlTag.ToJson();
        }

        /// <summary>
        /// Unlike SetGuidMofile, this always writes the flag, because a bool has no unset value;
        /// passing false clears an ENChecked that was true.
        /// </summary>
        public static string SetEnCheckbox(string tag, bool echecked)
        {
            ContentControlTag controlTag = new ContentControlTag();
            try
            {
                if (string.IsNullOrWhiteSpace(tag))
                {
                    controlTag.ENChecked = echecked;
                }
                else
                {
                    controlTag = JsonHelper.FromJson<ContentControlTag>(tag);
                    // If FromJson yields null, this assignment throws and the catch below rebuilds
                    // a tag that holds only ENChecked.
                    controlTag.ENChecked = echecked;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("error", ex);
                // The rebuilt tag carries no PrimaryGuid or Mofile over from the original tag.
                controlTag = new ContentControlTag { ENChecked = echecked };
            }

            return controlTag.ToJson();
        }

        /// <summary>
        /// Follows the same pattern as SetEnCheckbox for ChemChecked; the two flags are stored
        /// independently in one tag.
        /// </summary>
        public static string SetChemCheckbox(string tag, bool cchecked)
        {
            ContentControlTag controlTag = new ContentControlTag();
            try
            {
                if (string.IsNullOrWhiteSpace(tag))
                {
                    controlTag.ChemChecked = cchecked;
                }
                else
                {
                    controlTag = JsonHelper.FromJson<ContentControlTag>(tag);
                    controlTag.ChemChecked = cchecked;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("error", ex);
                controlTag = new ContentControlTag { ChemChecked = cchecked };
            }

            return controlTag.ToJson();
        }

        /// <summary>
        /// Returns the whole parsed tag. A blank tag gives a fresh empty instance, and a parse
        /// error returns the fresh instance created before the try.
        /// </summary>
        public static ContentControlTag GetControlTag(string tag)
        {
            ContentControlTag controlTag = new ContentControlTag();
            try
            {
                if (string.IsNullOrWhiteSpace(tag))
                {
                    return controlTag;
                }
                controlTag = JsonHelper.FromJson<ContentControlTag>(tag);
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("error", ex);
            }

            return controlTag;
        }

        public static string GetMofile(string tag)
        {
            ContentControlTag controlTag = new ContentControlTag();
            string mofile = string.Empty;
            try
            {
                if (string.IsNullOrWhiteSpace(tag))
                {
                    return mofile;
                }

                controlTag = JsonHelper.FromJson<ContentControlTag>(tag);
                // The null check guards against FromJson returning null, and a whitespace-only
                // Mofile is reported as empty.
                if (controlTag != null && !string.IsNullOrWhiteSpace(controlTag.Mofile))
                {
                    mofile = controlTag.Mofile;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("error", ex);
            }

            return mofile;
        }

        public static string GetPrimaryGuid(string tag)
        {
            ContentControlTag controlTag = new ContentControlTag();
            string primaryGuid = string.Empty;
            try
            {
                if (string.IsNullOrWhiteSpace(tag))
                {
                    return primaryGuid;
                }
                controlTag = JsonHelper.FromJson<ContentControlTag>(tag);
                // Follows the same rule as GetMofile: a whitespace-only PrimaryGuid comes back as
                // the empty string.
                if (controlTag != null && !string.IsNullOrWhiteSpace(controlTag.PrimaryGuid))
                {
                    primaryGuid = controlTag.PrimaryGuid;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("error", ex);
            }

            return primaryGuid;
        }

        /// <summary>
        /// False also means "not set": a blank tag, an unparsable tag and a tag whose ENChecked is
        /// false all return false, so callers can't tell them apart.
        /// </summary>
        public static bool GetEnChecked(string tag)
        {
            ContentControlTag controlTag = new ContentControlTag();
            bool enChecked = false;
            try
            {
                if (string.IsNullOrWhiteSpace(tag))
                {
                    return enChecked;
                }
                controlTag = JsonHelper.FromJson<ContentControlTag>(tag);
                if (controlTag != null)
                {
                    enChecked = controlTag.ENChecked;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("error", ex);
            }

            return enChecked;
        }

        /// <summary>
        /// Mirrors GetEnChecked for the ChemChecked flag and returns false on failure in the same
        /// way.
        /// </summary>
        public static bool GetChemChecked(string tag)
        {
            ContentControlTag controlTag = new ContentControlTag();
            bool chemChecked = false;
            try
            {
                if (string.IsNullOrWhiteSpace(tag))
                {
                    return chemChecked;
                }
                controlTag = JsonHelper.FromJson<ContentControlTag>(tag);
                if (controlTag != null)
                {
                    chemChecked = controlTag.ChemChecked;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("error", ex);
            }

            return chemChecked;
        }
    }
}
