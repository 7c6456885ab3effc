/*
 * Exposes images embedded in this assembly's resources as typed static properties, each one a thin
 * lookup by a fixed string key. Every getter goes through the shared ResourceManager property,
 * which builds one manager for the base name "garnotro.Properties.Resources" on first use and then
 * reuses it. Each getter also passes the shared resourceCulture field, so a culture set through
 * Culture applies to all later reads. Each result is cast to either DevExpress.Utils.Svg.SvgImage
 * or System.Drawing.Bitmap, the type fixed per key. Keys match property names except that hyphens
 * in a key become underscores in the name, and no call order is needed because the first read of
 * any image creates the manager.
 */
using System.Reflection;
namespace garnotro.Properties {
    /// <summary>
    /// Holds no instance state; the empty constructor exists, but every working member is static.
    /// DebuggerNonUserCode makes debuggers treat these members as non-user code, so stepping into
    /// an image property passes over the lookup.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        /// <summary>
        /// Cached manager shared by every property below; it is null until the ResourceManager
        /// getter first runs, and no code here sets it back to null.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Culture handed to every GetObject call. While it is null, ResourceManager resolves
        /// lookups against the current thread's CurrentUICulture; only the Culture setter changes
        /// it.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        /// <summary>
        /// Silences the analyzer rule about uncalled private code for the empty constructor that
        /// follows; the constructor sets nothing, so an instance would add no behaviour over the
        /// static members.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        /// <summary>
        /// EditorBrowsable Advanced can hide this property from code completion in editors set to
        /// hide advanced members; it stays fully callable.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // Returns the one manager that backs all image lookups, building it on the first read
            // from any property.
            get {
                // The check and the assignment are not locked, so two threads making the first
                // read together can each build a manager; whichever assignment lands last is kept,
                // and both instances point at the same base name and assembly.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The string must equal the manifest base name of the embedded resources in
                    // this assembly. The constructor does not check it, so a wrong name shows up
                    // later as MissingManifestResourceException on the first GetObject call.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("garnotro.Properties.Resources", typeof(Resources).Assembly);
                    // Stored in the static field so every later read of any property skips
                    // construction.
                    resourceMan = temp;
                }
                // Later calls return this same instance, so the resource sets it loads and caches
                // per culture are shared by all properties.
                return resourceMan;
            }
        }

        /// <summary>
        /// Marked Advanced like ResourceManager; this is the single setting that decides which
        /// culture all image lookups use.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Null until some caller assigns a culture, which means lookups follow
                // CurrentUICulture.
                return resourceCulture;
            }
            // No validation: any CultureInfo is accepted, including one with no matching
            // resources, whose lookups then fall back to the neutral entries.
            set {
                // A new value takes effect on the next property read; images already handed out
                // keep whatever they were. Assigning null returns to CurrentUICulture. With a
                // culture such as fr-FR, ResourceManager tries fr-FR, then fr, then the neutral
                // resources, and returns the first match found.
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Looks up key "action-arrow-back"; the property name is that key with each hyphen
        /// replaced by an underscore, so renaming an entry means changing the key string and the
        /// property name together.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage action_arrow_back {
            get {
                // GetObject returns null when no resource in the culture chain has this key, and
                // throws MissingManifestResourceException when no resource set can be found at
                // all.
                object obj = ResourceManager.GetObject("action-arrow-back", resourceCulture);
                // Casting null yields null, so a missing image reaches the caller as null; an
                // entry of another type, such as a Bitmap stored under this key, throws
                // InvalidCastException here instead.
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// No field caches the returned image, so each read of this property, like each of the
        /// others, makes a fresh GetObject call with the current culture.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage action_arrow_down {
            get {
                object obj = ResourceManager.GetObject("action-arrow-down", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "action-arrow-forward"; like the other action- entries it is cast to SvgImage, so
        /// the resource must hold an SvgImage object, and a plain string or byte array under this
        /// key would fail the cast.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage action_arrow_forward {
            get {
                object obj = ResourceManager.GetObject("action-arrow-forward", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Differs from action_arrow_down only in its key; swapping the key strings between the two
        /// properties would swap the images callers get without any error.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage action_arrow_up {
            get {
                object obj = ResourceManager.GetObject("action-arrow-up", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "action-delete" is a separate entry from "icons8-delete" further down; replacing one
        /// image in the resources leaves the other unchanged.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage action_delete {
            get {
                object obj = ResourceManager.GetObject("action-delete", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// First Bitmap-typed property: same lookup, but the cast targets System.Drawing.Bitmap, so
        /// the entry under "afv-icon" must be a bitmap; an SVG image stored there would throw
        /// InvalidCastException on read.
        /// </summary>
        internal static System.Drawing.Bitmap afv_icon {
            get {
                object obj = ResourceManager.GetObject("afv-icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Key "alignverticalleft" has no hyphen, so key and property name are the same string; the
        /// same holds for alignverticalright.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage alignverticalleft {
            get {
                object obj = ResourceManager.GetObject("alignverticalleft", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Lookups are case-sensitive by default and nothing here sets IgnoreCase, so
        /// "alignverticalright" must match the stored key letter for letter.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage alignverticalright {
            get {
                object obj = ResourceManager.GetObject("alignverticalright", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Bitmap lookup of "app-icon-256"; the digits stay unchanged in the property name, giving
        /// app_icon_256.
        /// </summary>
        internal static System.Drawing.Bitmap app_icon_256 {
            get {
                object obj = ResourceManager.GetObject("app-icon-256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Like app_icon_256, returns a Bitmap, and a key absent from the resources gives null
        /// rather than an exception.
        /// </summary>
        internal static System.Drawing.Bitmap app_icon_welcome_256 {
            get {
                object obj = ResourceManager.GetObject("app-icon-welcome-256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Bitmap entry as well; with afv_icon and the two app_icon properties it is one of four
        /// Bitmap lookups before the loading_ group.
        /// </summary>
        internal static System.Drawing.Bitmap app_installer_256 {
            get {
                object obj = ResourceManager.GetObject("app-installer-256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Key "check-update" is distinct from "icons8-check-for-updates" and "update"; each
        /// property reads only its own entry.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage check_update {
            get {
                object obj = ResourceManager.GetObject("check-update", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// One-word key, used verbatim as the property name.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage compact {
            get {
                object obj = ResourceManager.GetObject("compact", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// One-word key like compact; before any Culture assignment the lookup uses
        /// CurrentUICulture, so threads with different UI cultures can receive different images if
        /// localized sets override this entry.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage gotofolder {
            get {
                object obj = ResourceManager.GetObject("gotofolder", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Properties appear in ordinal order of their keys, which puts "home-browse" just before
        /// the "icons8-" group; a new entry's position follows from its key string.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage home_browse {
            get {
                object obj = ResourceManager.GetObject("home-browse", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Opens the run of keys starting "icons8-"; that prefix carries into each property name as
        /// icons8_.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_about {
            get {
                object obj = ResourceManager.GetObject("icons8-about", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_adjustments {
            get {
                object obj = ResourceManager.GetObject("icons8-adjustments", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "icons8-audio-file" has two hyphens, so both become underscores: icons8_audio_file.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_audio_file {
            get {
                object obj = ResourceManager.GetObject("icons8-audio-file", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_batch_help {
            get {
                object obj = ResourceManager.GetObject("icons8-batch-help", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_buy {
            get {
                object obj = ResourceManager.GetObject("icons8-buy", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_cancel {
            get {
                object obj = ResourceManager.GetObject("icons8-cancel", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_check_for_updates {
            get {
                object obj = ResourceManager.GetObject("icons8-check-for-updates", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// The key ends in "updates2" with no hyphen before the digit, so the name ends
        /// check_for_updates2; it is a separate entry from "icons8-check-for-updates".
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_check_for_updates2 {
            get {
                object obj = ResourceManager.GetObject("icons8-check-for-updates2", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Sorts after "icons8-check-for-updates2" because, comparing "check-" with "checke", the
        /// hyphen precedes the letter e in ordinal order.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_checked {
            get {
                object obj = ResourceManager.GetObject("icons8-checked", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_close_all_tabs {
            get {
                object obj = ResourceManager.GetObject("icons8-close-all-tabs", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_convert {
            get {
                object obj = ResourceManager.GetObject("icons8-convert", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "icons8-convert-multiple" follows "icons8-convert" because a key sorts after any
        /// shorter key that is a prefix of it.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_convert_multiple {
            get {
                object obj = ResourceManager.GetObject("icons8-convert-multiple", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_copy_to_clipboard {
            get {
                object obj = ResourceManager.GetObject("icons8-copy-to-clipboard", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_crop {
            get {
                object obj = ResourceManager.GetObject("icons8-crop", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_delete {
            get {
                object obj = ResourceManager.GetObject("icons8-delete", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// The "-white" suffix names a separate entry from "icons8-delete"; nothing here picks one
        /// over the other, callers choose by property.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_delete_white {
            get {
                object obj = ResourceManager.GetObject("icons8-delete-white", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_effects {
            get {
                object obj = ResourceManager.GetObject("icons8-effects", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Keys "icons8-empty-flag" and "icons8-flag-filled" sit far apart because the ordering
        /// follows the whole key string, not a shared word.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_empty_flag {
            get {
                object obj = ResourceManager.GetObject("icons8-empty-flag", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_exit {
            get {
                object obj = ResourceManager.GetObject("icons8-exit", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_extract_archive {
            get {
                object obj = ResourceManager.GetObject("icons8-extract-archive", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_find {
            get {
                object obj = ResourceManager.GetObject("icons8-find", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_find_next {
            get {
                object obj = ResourceManager.GetObject("icons8-find-next", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "icons8-find-next-2" has a hyphen before the 2, so the name ends in _2; compare
        /// icons8_full_screen2, whose key has no hyphen there.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_find_next_2 {
            get {
                object obj = ResourceManager.GetObject("icons8-find-next-2", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_find_previous {
            get {
                object obj = ResourceManager.GetObject("icons8-find-previous", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_fit_to_width {
            get {
                object obj = ResourceManager.GetObject("icons8-fit-to-width", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Separate entry from "icons8-fit-to-width"; the two differ only by the "-white" suffix on
        /// the key.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_fit_to_width_white {
            get {
                object obj = ResourceManager.GetObject("icons8-fit-to-width-white", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_flag_filled {
            get {
                object obj = ResourceManager.GetObject("icons8-flag-filled", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "icons8-flip-horizontal"; the next property reads "icons8-flip-vertical", a separate
        /// entry with its own key.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_flip_horizontal {
            get {
                object obj = ResourceManager.GetObject("icons8-flip-horizontal", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_flip_vertical {
            get {
                object obj = ResourceManager.GetObject("icons8-flip-vertical", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_forward_arrow {
            get {
                object obj = ResourceManager.GetObject("icons8-forward-arrow", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_full_screen {
            get {
                object obj = ResourceManager.GetObject("icons8-full-screen", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_full_screen_white {
            get {
                object obj = ResourceManager.GetObject("icons8-full-screen-white", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Placed after "icons8-full-screen-white" because the hyphen sorts before the digit 2 in
        /// ordinal comparison.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_full_screen2 {
            get {
                object obj = ResourceManager.GetObject("icons8-full-screen2", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_green_check_mark {
            get {
                object obj = ResourceManager.GetObject("icons8-green-check-mark", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_hand {
            get {
                object obj = ResourceManager.GetObject("icons8-hand", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_hand_cursor {
            get {
                object obj = ResourceManager.GetObject("icons8-hand-cursor", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_help {
            get {
                object obj = ResourceManager.GetObject("icons8-help", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_help_white {
            get {
                object obj = ResourceManager.GetObject("icons8-help-white", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "icons8-hex-view" is read through the same culture as every other image, so a
        /// localized resource set can supply its own version of this entry.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_hex_view {
            get {
                object obj = ResourceManager.GetObject("icons8-hex-view", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_icon_view {
            get {
                object obj = ResourceManager.GetObject("icons8-icon-view", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_info {
            get {
                object obj = ResourceManager.GetObject("icons8-info", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_light {
            get {
                object obj = ResourceManager.GetObject("icons8-light", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_load_presets {
            get {
                object obj = ResourceManager.GetObject("icons8-load-presets", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_multiply {
            get {
                object obj = ResourceManager.GetObject("icons8-multiply", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "icons8-new-window" and "icons8-window" are separate entries, placed apart because
        /// their ordering starts at the first letter after the prefix.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_new_window {
            get {
                object obj = ResourceManager.GetObject("icons8-new-window", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_next {
            get {
                object obj = ResourceManager.GetObject("icons8-next", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_open {
            get {
                object obj = ResourceManager.GetObject("icons8-open", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_paste {
            get {
                object obj = ResourceManager.GetObject("icons8-paste", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_pause_white {
            get {
                object obj = ResourceManager.GetObject("icons8-pause-white", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_play {
            get {
                object obj = ResourceManager.GetObject("icons8-play", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Separate key from "icons8-play"; the property name simply gains _white.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_play_white {
            get {
                object obj = ResourceManager.GetObject("icons8-play-white", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_preferences {
            get {
                object obj = ResourceManager.GetObject("icons8-preferences", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_previous {
            get {
                object obj = ResourceManager.GetObject("icons8-previous", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_print {
            get {
                object obj = ResourceManager.GetObject("icons8-print", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_question_mark {
            get {
                object obj = ResourceManager.GetObject("icons8-question-mark", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_quick_effects {
            get {
                object obj = ResourceManager.GetObject("icons8-quick-effects", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_redo {
            get {
                object obj = ResourceManager.GetObject("icons8-redo", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_refresh {
            get {
                object obj = ResourceManager.GetObject("icons8-refresh", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "icons8-refresh2" has no hyphen before the digit, matching the start2, start3 and
        /// source_code2 pattern.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_refresh2 {
            get {
                object obj = ResourceManager.GetObject("icons8-refresh2", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_register {
            get {
                object obj = ResourceManager.GetObject("icons8-register", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "icons8-reset-presets"; with "icons8-load-presets" and "icons8-save-presets" it
        /// forms three separate entries that share the "-presets" ending but sort apart by their
        /// first word.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_reset_presets {
            get {
                object obj = ResourceManager.GetObject("icons8-reset-presets", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_resize {
            get {
                object obj = ResourceManager.GetObject("icons8-resize", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// First of four keys starting "icons8-rotate": plain, "-180", "-left" and "-right", each a
        /// separate entry.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_rotate {
            get {
                object obj = ResourceManager.GetObject("icons8-rotate", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "icons8-rotate-180" becomes icons8_rotate_180; a property name may contain digits
        /// after an underscore, though it may not start with one.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_rotate_180 {
            get {
                object obj = ResourceManager.GetObject("icons8-rotate-180", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_rotate_left {
            get {
                object obj = ResourceManager.GetObject("icons8-rotate-left", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_rotate_right {
            get {
                object obj = ResourceManager.GetObject("icons8-rotate-right", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_save {
            get {
                object obj = ResourceManager.GetObject("icons8-save", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "icons8-save-as" sits between "icons8-save" and "icons8-save-presets" in ordinal key
        /// order.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_save_as {
            get {
                object obj = ResourceManager.GetObject("icons8-save-as", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_save_presets {
            get {
                object obj = ResourceManager.GetObject("icons8-save-presets", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "icons8-scissors" is read with the culture current at call time, so reads before and
        /// after a Culture change can yield different images when a localized set overrides it.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_scissors {
            get {
                object obj = ResourceManager.GetObject("icons8-scissors", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// First of five "icons8-select-" keys: all, oval, polygon, rectangle and tool.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_select_all {
            get {
                object obj = ResourceManager.GetObject("icons8-select-all", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_select_oval {
            get {
                object obj = ResourceManager.GetObject("icons8-select-oval", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_select_polygon {
            get {
                object obj = ResourceManager.GetObject("icons8-select-polygon", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_select_rectangle {
            get {
                object obj = ResourceManager.GetObject("icons8-select-rectangle", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_select_tool {
            get {
                object obj = ResourceManager.GetObject("icons8-select-tool", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_source_code {
            get {
                object obj = ResourceManager.GetObject("icons8-source-code", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_source_code2 {
            get {
                object obj = ResourceManager.GetObject("icons8-source-code2", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "icons8-spell-check"; if the resources lack it, callers receive null and must handle
        /// that themselves.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_spell_check {
            get {
                object obj = ResourceManager.GetObject("icons8-spell-check", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_start {
            get {
                object obj = ResourceManager.GetObject("icons8-start", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_start2 {
            get {
                object obj = ResourceManager.GetObject("icons8-start2", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Third of the start keys; "icons8-start", "icons8-start2" and "icons8-start3" are three
        /// separate entries told apart by the digit alone.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_start3 {
            get {
                object obj = ResourceManager.GetObject("icons8-start3", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_subtitles {
            get {
                object obj = ResourceManager.GetObject("icons8-subtitles", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "icons8-supported-file-types" has three hyphens, giving three underscores in the
        /// name.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_supported_file_types {
            get {
                object obj = ResourceManager.GetObject("icons8-supported-file-types", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_text_cursor {
            get {
                object obj = ResourceManager.GetObject("icons8-text-cursor", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_text_view {
            get {
                object obj = ResourceManager.GetObject("icons8-text-view", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "icons8-undo"; its counterpart "icons8-redo" is read by icons8_redo, and the two
        /// entries are independent.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_undo {
            get {
                object obj = ResourceManager.GetObject("icons8-undo", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_upgrade {
            get {
                object obj = ResourceManager.GetObject("icons8-upgrade", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_user_manual {
            get {
                object obj = ResourceManager.GetObject("icons8-user-manual", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Separate entry from "icons8-user-manual"; the trailing 2 is part of the key itself.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_user_manual2 {
            get {
                object obj = ResourceManager.GetObject("icons8-user-manual2", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "icons8-video-file" has the same shape as "icons8-audio-file"; each turns its two
        /// hyphens into underscores.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_video_file {
            get {
                object obj = ResourceManager.GetObject("icons8-video-file", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_view {
            get {
                object obj = ResourceManager.GetObject("icons8-view", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_voice_white {
            get {
                object obj = ResourceManager.GetObject("icons8-voice-white", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_window {
            get {
                object obj = ResourceManager.GetObject("icons8-window", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "icons8-x-button-red" keeps the lone x segment as it is, giving icons8_x_button_red.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_x_button_red {
            get {
                object obj = ResourceManager.GetObject("icons8-x-button-red", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// First of five keys beginning "icons8-zoom": plain, "-in", "-out", "-to-actual-size" and
        /// "-to-extents".
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_zoom {
            get {
                object obj = ResourceManager.GetObject("icons8-zoom", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_zoom_in {
            get {
                object obj = ResourceManager.GetObject("icons8-zoom-in", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage icons8_zoom_out {
            get {
                object obj = ResourceManager.GetObject("icons8-zoom-out", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "icons8-zoom-to-actual-size" has four hyphens, mapped to four underscores in the
        /// name.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_zoom_to_actual_size {
            get {
                object obj = ResourceManager.GetObject("icons8-zoom-to-actual-size", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Last of the icons8- properties; the lookups after it return to Bitmap for the loading_
        /// keys.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage icons8_zoom_to_extents {
            get {
                object obj = ResourceManager.GetObject("icons8-zoom-to-extents", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Bitmap cast again: "loading-16" and the two loading 32 entries must be stored as
        /// bitmaps, and switching any of them to SVG would also mean changing its return type.
        /// </summary>
        internal static System.Drawing.Bitmap loading_16 {
            get {
                object obj = ResourceManager.GetObject("loading-16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap loading_black_32 {
            get {
                object obj = ResourceManager.GetObject("loading-black-32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Differs from loading_black_32 only in its key; both are Bitmap lookups.
        /// </summary>
        internal static System.Drawing.Bitmap loading_white_32 {
            get {
                object obj = ResourceManager.GetObject("loading-white-32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Back to SvgImage after the three loading_ bitmaps; a one-word key used verbatim.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage moon {
            get {
                object obj = ResourceManager.GetObject("moon", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// One-word key like moon, cast to SvgImage.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage palette {
            get {
                object obj = ResourceManager.GetObject("palette", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "placeholder" is read like any other entry; the getter adds no substitute of its own
        /// when the entry is missing and simply returns null.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage placeholder {
            get {
                object obj = ResourceManager.GetObject("placeholder", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Bitmap lookup; "rating-star-hover-dark" has three hyphens, all turned into underscores
        /// in the name.
        /// </summary>
        internal static System.Drawing.Bitmap rating_star_hover_dark {
            get {
                object obj = ResourceManager.GetObject("rating-star-hover-dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Unlike most keys, "recent_document_16" is written with underscores, so key and property
        /// name are the same string; the other three recent_document_ keys follow suit.
        /// </summary>
        internal static System.Drawing.Bitmap recent_document_16 {
            get {
                object obj = ResourceManager.GetObject("recent_document_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap recent_document_32 {
            get {
                object obj = ResourceManager.GetObject("recent_document_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Dark variant of the 16 entry; as with the other recent_document_ keys, the underscores
        /// are in the key itself, so nothing is translated.
        /// </summary>
        internal static System.Drawing.Bitmap recent_document_dark_16 {
            get {
                object obj = ResourceManager.GetObject("recent_document_dark_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Ordinal order puts "recent_document_32" before "recent_document_dark_16" and this one
        /// last, since the digit 3 sorts before the letter d.
        /// </summary>
        internal static System.Drawing.Bitmap recent_document_dark_32 {
            get {
                object obj = ResourceManager.GetObject("recent_document_dark_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Key "reload" is a separate entry from "icons8-refresh" and "icons8-refresh2"; each
        /// property returns only its own image.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage reload {
            get {
                object obj = ResourceManager.GetObject("reload", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "sort", one word used as is; like every SvgImage property here, the getter returns
        /// the object from the resource set without changing it.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage sort {
            get {
                object obj = ResourceManager.GetObject("sort", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "support" follows "sort" in ordinal order since u comes after o.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage support {
            get {
                object obj = ResourceManager.GetObject("support", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "update" is distinct from "check-update"; the two properties read separate entries.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage update {
            get {
                object obj = ResourceManager.GetObject("update", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// First of five "view-" keys: extra, large, medium, small and small-uneven, all cast to
        /// SvgImage.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage view_extra {
            get {
                object obj = ResourceManager.GetObject("view-extra", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage view_large {
            get {
                object obj = ResourceManager.GetObject("view-large", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage view_medium {
            get {
                object obj = ResourceManager.GetObject("view-medium", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Key "view-small" is a prefix of "view-small-uneven", yet the two are separate entries;
        /// GetObject matches whole keys, never prefixes.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage view_small {
            get {
                object obj = ResourceManager.GetObject("view-small", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        /// <summary>
        /// Last property; "view-small-uneven" sorts after "view-small" because a key comes after
        /// any shorter key that is a prefix of it.
        /// </summary>
        internal static DevExpress.Utils.Svg.SvgImage view_small_uneven {
            get {
                object obj = ResourceManager.GetObject("view-small-uneven", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }
    }
}
