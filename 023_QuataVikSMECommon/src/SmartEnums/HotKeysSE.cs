/*
 * Defines keyboard shortcuts as a string-valued smart enum. Each member holds the same key
 * combination in several forms: a name joined with underscores (such as Ctrl_F3), a value joined
 * with plus signs (Ctrl+F3), and two caption delegates. The plain caption goes to the base class;
 * the bracketed caption is kept here. The public string constants hold the plus-sign texts so they
 * can be used where compile-time constants are required, while the static readonly instances are
 * the enum members themselves. Captions are lambdas, so their text is produced on each read rather
 * than fixed at type initialization. For every member the plain caption equals the value, and the
 * bracketed caption wraps that text in parentheses.
 */
using System.Text.Json.Serialization;

namespace QuataVik.SME.Common.SmartEnums;

[SmartEnumProviderSupport(15, "HotKey")]
public class HotKeysSE : ASSmartEnum<HotKeysSE, string>
{
    /// <summary>
    /// Holds the delegate behind CaptionWithBrackets. Because it is readonly, the constructor fixes
    /// it for the life of the instance, and JsonIgnore tells System.Text.Json to leave it out.
    /// </summary>
    [JsonIgnore]
    private readonly Func<string> _captionWithBracketsDelegate;

    /// <summary>
    /// Invokes the stored delegate on every read and caches nothing, so for Ctrl_F3 each read
    /// builds "(Ctrl+F3)" again. If the constructor was given null here, every read throws
    /// NullReferenceException.
    /// </summary>
    public string CaptionWithBrackets => _captionWithBracketsDelegate();

    /// <summary>
    /// These constants repeat the member values. Unlike static readonly fields they are
    /// compile-time values, so they can serve as case labels or attribute arguments. A const is
    /// copied into each compiled caller, so changing one of these texts requires rebuilding the
    /// code that uses it.
    /// </summary>
    public const string F1_Const = "F1";
    public const string F2_Const = "F2";
    public const string F3_Const = "F3";
    public const string F4_Const = "F4";
    public const string F6_Const = "F6";
    public const string F7_Const = "F7";
    public const string F8_Const = "F8";
    public const string F9_Const = "F9";
    public const string F11_Const = "F11";
    public const string Ctrl_F2_Const = "Ctrl+F2";
    public const string Ctrl_F3_Const = "Ctrl+F3";
    public const string Ctrl_F5_Const = "Ctrl+F5";
    public const string Ctrl_F9_Const = "Ctrl+F9";
    public const string Ctrl_1_Const = "Ctrl+1";
    public const string Ctrl_2_Const = "Ctrl+2";
    public const string Ctrl_3_Const = "Ctrl+3";
    public const string Ctrl_4_Const = "Ctrl+4";
    public const string Ctrl_5_Const = "Ctrl+5";
    public const string Ctrl_6_Const = "Ctrl+6";
    public const string Ctrl_7_Const = "Ctrl+7";
    public const string Ctrl_8_Const = "Ctrl+8";
    public const string Ctrl_9_Const = "Ctrl+9";
    public const string Ctrl_F11_Const = "Ctrl+F11";
    public const string Ctrl_Enter_Const = "Ctrl+Enter";
    public const string Ctrl_D_Const = "Ctrl+D";
    public const string Ctrl_E_Const = "Ctrl+E";
    public const string Ctrl_I_Const = "Ctrl+I";
    public const string Ctrl_N_Const = "Ctrl+N";
    public const string Ctrl_Y_Const = "Ctrl+Y";
    public const string Ctrl_O_Const = "Ctrl+O";
    public const string Ctrl_Alt_I_Const = "Ctrl+Alt+I";
    public const string Ctrl_Shift_D_Const = "Ctrl+Shift+D";
    public const string Shift_F2_Const = "Shift+F2";
    public const string Shift_F3_Const = "Shift+F3";
    public const string Shift_F5_Const = "Shift+F5";
    public const string Shift_F6_Const = "Shift+F6";
    public const string Shift_F7_Const = "Shift+F7";
    public const string Shift_F8_Const = "Shift+F8";
    public const string Shift_F9_Const = "Shift+F9";
    public const string Shift_F11_Const = "Shift+F11";
    public const string Shift_F12_Const = "Shift+F12";


    /// <summary>
    /// Passes name, value and the plain caption delegate to the base constructor, then stores the
    /// bracketed one. Neither delegate is checked or invoked here, so a bad delegate shows up only
    /// when its caption is first read.
    /// </summary>
    public HotKeysSE(string name, string value, Func<string> caption, Func<string> captionWithBracketsDelegate) : base(name, value, caption)
    {
        _captionWithBracketsDelegate = captionWithBracketsDelegate;
    }


    //Одна кнопка
    public static readonly HotKeysSE F1 = new(name: "F1",
        value: "F1",
        caption: () => "F1", captionWithBracketsDelegate: () => "(F1)"
    );


    public static readonly HotKeysSE F2 = new(name: "F2",
        value: "F2",
        caption: () => "F2", captionWithBracketsDelegate: () => "(F2)"
    );

    public static readonly HotKeysSE F3 = new(name: "F3",
        value: "F3",
        caption: () => "F3", captionWithBracketsDelegate: () => "(F3)"
    );

    public static readonly HotKeysSE F4 = new(name: "F4",
        value: "F4",
        caption: () => "F4", captionWithBracketsDelegate: () => "(F4)"
    );
    public static readonly HotKeysSE F6 = new(name: "F6",
        value: "F6",
        caption: () => "F6", captionWithBracketsDelegate: () => "(F6)"
    );
    public static readonly HotKeysSE F7 = new(name: "F7",
        value: "F7",
        caption: () => "F7", captionWithBracketsDelegate: () => "(F7)"
    );
    public static readonly HotKeysSE F8 = new(name: "F8",
        value: "F8",
        caption: () => "F8", captionWithBracketsDelegate: () => "(F8)"
    );
    public static readonly HotKeysSE F9 = new(name: "F9",
        value: "F9",
        caption: () => "F9", captionWithBracketsDelegate: () => "(F9)"
    );
    /// <summary>
    /// The single-key members cover F1 to F4, F6 to F9 and F11; there is no member for F5, F10 or
    /// F12. They pass literal strings instead of the F*_Const constants, so changing a constant
    /// does not reach the member, and the two must be edited together.
    /// </summary>
    public static readonly HotKeysSE F11 = new(name: "F11",
        value: "F11",
        caption: () => "F11", captionWithBracketsDelegate: () => "(F11)"
    );

    public static readonly HotKeysSE Ctrl_F12 = new(name: "Ctrl_F12",
        value: Ctrl_F2_Const,
        caption: () => Ctrl_F2_Const, captionWithBracketsDelegate: () => $"({Ctrl_F2_Const})"
    );

    /// <summary>
    /// From here on, each member takes its value and caption from its constant, and the bracketed
    /// delegate interpolates the same constant, so "Ctrl+F3" becomes "(Ctrl+F3)". Name and value
    /// differ in form: the name is "Ctrl_F3" and the value is "Ctrl+F3", so code that matches on
    /// one must not be given the other.
    /// </summary>
    public static readonly HotKeysSE Ctrl_F3 = new(name: "Ctrl_F3",
        value: Ctrl_F3_Const,
        caption: () => Ctrl_F3_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_F3_Const})"
    );

    public static readonly HotKeysSE Ctrl_F5 = new(name: "Ctrl_F5",
        value: Ctrl_F5_Const,
        caption: () => Ctrl_F5_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_F5_Const})"
    );

    public static readonly HotKeysSE Ctrl_F9 = new(name: "Ctrl_F9",
        value: Ctrl_F9_Const,
        caption: () => Ctrl_F9_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_F9_Const})"
    );


    /// <summary>
    /// Ctrl with the digit keys 1 through 9. Each value is the modifier, a plus sign and the digit;
    /// Ctrl_5, for example, has the value "Ctrl+5" and the bracketed caption "(Ctrl+5)".
    /// </summary>
    public static readonly HotKeysSE Ctrl_1 = new(name: "Ctrl_1",
        value: Ctrl_1_Const,
        caption: () => Ctrl_1_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_1_Const})"
    );

    public static readonly HotKeysSE Ctrl_2 = new(name: "Ctrl_2",
        value: Ctrl_2_Const,
        caption: () => Ctrl_2_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_2_Const})"
    );

    public static readonly HotKeysSE Ctrl_3 = new(name: "Ctrl_3",
        value: Ctrl_3_Const,
        caption: () => Ctrl_3_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_3_Const})"
    );

    public static readonly HotKeysSE Ctrl_4 = new(name: "Ctrl_4",
        value: Ctrl_4_Const,
        caption: () => Ctrl_4_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_4_Const})"
    );

    public static readonly HotKeysSE Ctrl_5 = new(name: "Ctrl_5",
        value: Ctrl_5_Const,
        caption: () => Ctrl_5_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_5_Const})"
    );

    public static readonly HotKeysSE Ctrl_6 = new(name: "Ctrl_6",
        value: Ctrl_6_Const,
        caption: () => Ctrl_6_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_6_Const})"
    );

    public static readonly HotKeysSE Ctrl_7 = new(name: "Ctrl_7",
        value: Ctrl_7_Const,
        caption: () => Ctrl_7_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_7_Const})"
    );

    public static readonly HotKeysSE Ctrl_8 = new(name: "Ctrl_8",
        value: Ctrl_8_Const,
        caption: () => Ctrl_8_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_8_Const})"
    );

    public static readonly HotKeysSE Ctrl_9 = new(name: "Ctrl_9",
        value: Ctrl_9_Const,
        caption: () => Ctrl_9_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_9_Const})"
    );

    public static readonly HotKeysSE Ctrl_F11 = new(name: "Ctrl_F11",
        value: Ctrl_F11_Const,
        caption: () => Ctrl_F11_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_F11_Const})"
    );


    /// <summary>
    /// Ctrl with Enter or a letter key; Ctrl_Enter yields the value "Ctrl+Enter" and the bracketed
    /// caption "(Ctrl+Enter)".
    /// </summary>
    public static readonly HotKeysSE Ctrl_Enter = new(name: "Ctrl_Enter",
        value: Ctrl_Enter_Const,
        caption: () => Ctrl_Enter_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_Enter_Const})"
    );

    public static readonly HotKeysSE Ctrl_D = new(name: "Ctrl_D",
        value: Ctrl_D_Const,
        caption: () => Ctrl_D_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_D_Const})"
    );

    public static readonly HotKeysSE Ctrl_E = new(name: "Ctrl_E",
        value: Ctrl_E_Const,
        caption: () => Ctrl_E_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_E_Const})"
    );

    public static readonly HotKeysSE Ctrl_I = new(name: "Ctrl_I",
        value: Ctrl_I_Const,
        caption: () => Ctrl_I_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_I_Const})"
    );

    public static readonly HotKeysSE Ctrl_N = new(name: "Ctrl_N",
        value: Ctrl_N_Const,
        caption: () => Ctrl_N_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_N_Const})"
    );
    public static readonly HotKeysSE Ctrl_Y = new(name: "Ctrl_Y",
        value: Ctrl_Y_Const,
        caption: () => Ctrl_Y_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_Y_Const})"
    );
    public static readonly HotKeysSE Ctrl_O = new(name: "Ctrl_O",
        value: Ctrl_O_Const,
        caption: () => Ctrl_O_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_O_Const})"
    );
    /// <summary>
    /// Two-modifier combinations follow the same pattern, giving the value "Ctrl+Alt+I" and the
    /// caption "(Ctrl+Alt+I)", while the name joins all three parts with underscores.
    /// </summary>
    public static readonly HotKeysSE Ctrl_Alt_I = new(name: "Ctrl_Alt_I",
        value: Ctrl_Alt_I_Const,
        caption: () => Ctrl_Alt_I_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_Alt_I_Const})"
    );
    public static readonly HotKeysSE Ctrl_Shift_D = new(name: "Ctrl_Shift_D",
        value: Ctrl_Shift_D_Const,
        caption: () => Ctrl_Shift_D_Const,
        captionWithBracketsDelegate: () => $"({Ctrl_Shift_D_Const})"
    );


    /// <summary>
    /// Shift with function keys exists only for F2, F3, F5 to F9, F11 and F12. Shift_F2, for
    /// example, reads "Shift+F2" as value and "(Shift+F2)" as bracketed caption.
    /// </summary>
    public static readonly HotKeysSE Shift_F2 = new(name: "Shift_F2",
        value: Shift_F2_Const,
        caption: () => Shift_F2_Const,
        captionWithBracketsDelegate: () => $"({Shift_F2_Const})"
    );

    public static readonly HotKeysSE Shift_F3 = new(name: "Shift_F3",
        value: Shift_F3_Const,
        caption: () => Shift_F3_Const,
        captionWithBracketsDelegate: () => $"({Shift_F3_Const})"
    );

    public static readonly HotKeysSE Shift_F5 = new(name: "Shift_F5",
        value: Shift_F5_Const,
        caption: () => Shift_F5_Const,
        captionWithBracketsDelegate: () => $"({Shift_F5_Const})"
    );

    public static readonly HotKeysSE Shift_F6 = new(name: "Shift_F6",
        value: Shift_F6_Const,
        caption: () => Shift_F6_Const,
        captionWithBracketsDelegate: () => $"({Shift_F6_Const})"
    );

    public static readonly HotKeysSE Shift_F7 = new(name: "Shift_F7",
        value: Shift_F7_Const,
        caption: () => Shift_F7_Const,
        captionWithBracketsDelegate: () => $"({Shift_F7_Const})"
    );

    public static readonly HotKeysSE Shift_F8 = new(name: "Shift_F8",
        value: Shift_F8_Const,
        caption: () => Shift_F8_Const,
        captionWithBracketsDelegate: () => $"({Shift_F8_Const})"
    );

    public static readonly HotKeysSE Shift_F9 = new(name: "Shift_F9",
        value: Shift_F9_Const,
        caption: () => Shift_F9_Const,
        captionWithBracketsDelegate: () => $"({Shift_F9_Const})"
    );

    public static readonly HotKeysSE Shift_F11 = new(name: "Shift_F11",
        value: Shift_F11_Const,
        caption: () => Shift_F11_Const,
        captionWithBracketsDelegate: () => $"({Shift_F11_Const})"
    );

    /// <summary>
    /// Members built this way take all three texts from one constant, which keeps value, caption
    /// and bracketed caption equal; a new shortcut added in the same pattern needs its constant
    /// declared above as well.
    /// </summary>
    public static readonly HotKeysSE Shift_F12 = new(name: "Shift_F12",
        value: Shift_F12_Const,
        caption: () => Shift_F12_Const,
        captionWithBracketsDelegate: () => $"({Shift_F12_Const})"
    );
}
