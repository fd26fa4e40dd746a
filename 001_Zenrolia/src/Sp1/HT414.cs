namespace Zenrolia.Sp1
{
    using System;

    /// <summary>
    /// Events carry what the remote pendant sends: text, LEDs, cursor and connection changes.
    /// Properties and key methods drive it in the other direction.
    /// </summary>
    public interface IMCPCommunication
    {
        event EventHandler<CursorAttributeEventArgs> cursorAttribute;

        event EventHandler<CursorPositionChangedEventArgs> cursorPositionChanged;

        event EventHandler<BellEventArgs> bell;

        event EventHandler clearScreen;

        event EventHandler<ConnectEventArgs> connected;

        event EventHandler<CheckStringEventArgs> checkString;

        event EventHandler<DisconnectEventArgs> disconnected;

        event EventHandler<LedChangedEventArgs> ledChanged;

        event EventHandler reset;

        event EventHandler<TextEventArgs> text;

        event EventHandler<TextEventArgs> utf8Text;

        event EventHandler<TextAttributeEventArgs> textAttribute;

        event EventHandler<TextXYEventArgs> textXY;

        event EventHandler<TextXYEventArgs> utf8TextXY;

        /// <summary>
        /// Returns a bool for each keystroke; what true and false mean is up to the implementer.
        /// </summary>
        bool charPressed(char key);
        bool dummyPlug { get; set; }
        bool deadMan { get; set; }
        LedCollection Leds { get; }
        bool keyPressed(MCPButton keyCode);
        /// <summary>
        /// Takes the key as a string with its modifier state, beside the MCPButton overload.
        /// </summary>
        bool keyPressed(string key, bool shift, bool control);
        bool keyReleased(MCPButton keyCode);
        bool keyReleased(string key, bool shift, bool control);
        bool parking { get; set; }
        bool power { get; set; }
        ConnectionStatus Status { get; }
        WorkingMode workingMode { get; set; }
    }

    public enum CursorStatus
    {
        HIDE = 0,
        SHOW = 1,
    }

    /// <summary>
    /// Each member carries an explicit, unordered code, not its position, so new members need their
    /// own value and reordering is harmless.
    /// </summary>
    public enum MCPButton
    {
        JOG_1P = 0x510,
        JOG_1M = 0x530,
        JOG_2P = 0x500,
        JOG_2M = 0x650,
        JOG_3P = 0x120,
        JOG_3M = 0x580,
        JOG_4P = 0x590,
        JOG_4M = 0x540,
        JOG_5P = 0x810,
        JOG_5M = 0x300,
        JOG_6P = 0x511,
        JOG_6M = 0x260,
        JOG_SPEED_HIGH = 0x370,
        JOG_SPEED_LOW = 0x512,
        JOG_FRAME = 0x350,
        JOG_TOOL = 0x910,
        JOG_JOINT = 0x541,
        JOG_POINT = 0x805,
        IO_1 = 0x901,
        IO_2 = 0x902,
        IO_3 = 0x906,
        SOFT_KEY_1 = 0x700,
        SOFT_KEY_2 = 0x701,
        SOFT_KEY_3 = 0x702,
        SOFT_KEY_4 = 0x740,
        SOFT_KEY_5 = 0x720,
        SOFT_KEY_6 = 0x703,
        SOFT_KEY_7 = 0x704,
        SOFT_KEY_8 = 0x707,
        HELP = 0x751,
        MENU = 0x752,
        USERPAGE = 0x753,
        STOP = 0x111,
        RUN = 0x222,
        MOVE_HOLD = 0x333
    }

    public enum ConnectFailedCode
    {
        CANNOT_CONNECT = 0,
        LOGIN_FAILED = 1,
        USER_FAILED = 2,
        PASSWORD_FAILED = 3,
        INTERNAL_ERROR = 4,
        LICENCE_NOT_FOUND = 5
    }

    /// <summary>
    /// Explicit values from 0 to 12 without gaps.
    /// </summary>
    public enum Command
    {
        DISCONNECT = 0,
        RESET = 1,
        POLLING = 2,
        LED = 3,
        CLS = 4,
        BELL = 5,
        TEXT = 6,
        TEXTXY = 7,
        TEXT_UTF8 = 8,
        TEXTXY_UTF8 = 9,
        TEXT_ATTRIBUTES = 10,
        CURSOR_ATTRIBUTES = 11,
        CURSOR_POSITION = 12
    }

    public enum DisconnectStatus
    {
        UNKNOWN_EVENT = 0,
        READ_EVENT_ERROR = 1,
        DISCONNECT_EVENT = 2,
        DISCONNECT_CMD = 3,
        USER_REQUEST = 4
    }

    /// <summary>
    /// DISCONNECT is 0, so a default status reads as disconnected.
    /// </summary>
    public enum ConnectionStatus
    {
        DISCONNECT = 0,
        CONNECT_OPTION_CONTROLLER = 1,
        CONNECT_DONGLE = 2,
        CONNECT = 3,
        CONNECT_ENCRYPTED = 4
    }

    /// <summary>
    /// With no explicit values, GREEN is 0 and RED is 1, and inserting a member shifts every later
    /// value.
    /// </summary>
    public enum LedColor
    {
        GREEN,
        RED
    }

    public enum VideoMode
    {
        /// <summary>
        /// The values are 0, 2, 5 and 6, not a sequence, so a cast from an integer such as 1 gives
        /// a value that names no member.
        /// </summary>
        NORMAL = 0,
        INVERSE = 2,
        FLASH = 5,
        INVERSE_FLASH = 6
    }

    public enum HT414_LED
    {
        /// <summary>
        /// Values start at 4, not 0, so a default HT414_LED of 0 names no member.
        /// </summary>
        NUM = 4,
        LED_6 = 5,
        LED_5 = 6,
        LED_4 = 7,
        LED_3 = 8,
        LED_2 = 9,
        LED_1 = 10,
        JOINT = 11,
        WORLD = 12,
        TOOL = 13,
        USER = 14,
        RUN_HOLD = 15,
        POWER = 16,
        WM_REMOTE = 17,
        WM_LOCAL = 18,
        WM_MANUAL = 19,
        WM_TEST = 20,
        /// <summary>
        /// RUN is 0x15, which equals 21, so it sits just after WM_TEST at 20; MINI_JOG follows at
        /// 22.
        /// </summary>
        RUN = 0x15,
        MINI_JOG = 0x16
    }

    /// <summary>
    /// Implicit values follow declaration order, Space at 0 through Escape at 23, so reordering
    /// changes each key's number.
    /// </summary>
    public enum HT414_Windows_Keys
    {
        Space,
        Left,
        Right,
        Up,
        Down,
        Home,
        End,
        PageDown,
        PageUp,
        Tab,
        Back,
        F1,
        F2,
        F3,
        F4,
        F5,
        F6,
        F7,
        F8,
        F11,
        Add,
        Subtract,
        Enter,
        Escape
    }

    public enum WorkingMode
    {
        /// <summary>
        /// NONE is the marker for no valid mode; the other values are distinct codes, not flags or
        /// a sequence.
        /// </summary>
        NONE = 0x0fff,    //Invalid Mode
        UNKNOWN = NONE,
        REMOTE = 0x0065,
        LOCAL = 0x0124 ,
        MANUAL = 0x0864,
        TEST = 0x0005
    }

    /// <summary>
    /// Codes mix decimal and hex and are unordered. ID_UNKNOW at 0 is what a default value reads
    /// as, and each other code must stay unique.
    /// </summary>
    public enum HT414_KEY
    {
        ID_UNKNOW = 0,
        ID_1P = 6,
        ID_1M = 8,
        ID_2P = 14,
        ID_2M = 29,
        ID_3P = 22,
        ID_3M = 24,
        ID_4P = 30,
        ID_4M = 32,
        ID_5P = 38,
        ID_5M = 40,
        ID_6P = 41,
        ID_6M = 49,
        ID_SPP = 80,
        ID_SPM = 28,
        ID_WORLD = 36,
        ID_TOOL = 64,
        ID_JOINT = 48,
        ID_USER = 72,
        ID_F1 = 73,
        ID_F2 = 65,
        ID_F3 = 0x39,
        ID_SKH1 = 5,
        ID_SKH2 = 12,
        ID_SKH3 = 11,
        ID_SKH4 = 10,
        ID_SKH5 = 9,
        ID_SKH6 = 0x37,
        ID_SKH7 = 0x36,
        ID_SKH8 = 0x35,
        ID_SKV1 = 3,
        ID_SKV2 = 2,
        ID_SKV3 = 0x2f,
        ID_SKV4 = 0x2e,
        ID_SKV5 = 0x2d,
        ID_A_4 = 0x0d,
        ID_B_UNDERSCORE = 0x4F,
        ID_C_3 = 0x22,
        ID_D_6 = 0x1a,
        ID_E_9 = 0x12,
        ID_F_SUBSTRACT = 0x19,
        ID_G_DIVIDE = 0x47,
        ID_H_QUESTION_MARK = 70,
        ID_I_BACK_SLASH = 60,
        ID_J_COLON = 0x45,
        ID_K_EXCLAMATION_MARK = 0x44,
        ID_L_OPEN_BRACE = 0x43,
        ID_M_QUOTE = 0x4D,
        ID_N_POURCENT = 0x4E,
        ID_O_OPEN_SBRACKET = 0x3b,
        ID_P_CLOSED_SBRACKET = 0x3a,
        ID_Q_7 = 0x15,
        ID_R_ADD = 0x11,
        ID_S_5 = 0x1b,
        ID_T_MULTIPLY = 0x3f,
        ID_U_DOLLAR = 0x3d,
        ID_V_0 = 0x21,
        ID_W_8 = 0x13,
        ID_X_2 = 0x23,
        ID_Y_SEMI_COLON = 0x3e,
        ID_Z_1 = 0x10,
        ID_RET = 0x38,
        ID_NUM = 20,
        ID_SHIFT = 1,
        ID_SPACE = 4,
        ID_OPEN_BRACKET = 0x34,
        ID_CLOSED_BRACKET = 0x33,
        ID_SUP = 50,
        ID_INF_CLOSED_BRACE = 0x42,
        ID_EGAL = 0x4a,
        ID_COMMA = 0x4b,
        ID_DOT = 0x4c,
        ID_LEFT_HOME = 0x2b,
        ID_UP_PGUP = 0x17,
        ID_RIGHT_END = 0x27,
        ID_BS = 0x1f,
        ID_DOWN_PGDN = 15,
        ID_TAB = 0x2c,
        ID_STOP = 0x25,
        ID_START = 0x2a,
        ID_HOLD = 7,
        ID_MINI_JOG_SELM = 0x56,
        ID_MINI_JOG_SELP = 0x55,
        ID_MINI_JOG_MINUS = 0x54,
        ID_MINI_JOG_PLUS = 0x53,
        // the plain arrow keys' codes are not in the code: these follow the last known code
        ID_LEFT = 0x57,
        ID_RIGHT = 0x58,
        ID_UP = 0x59,
        ID_DOWN = 0x5a
    }
}
