/*
 * Connects over TCP to a remote instance, logs in with a user name and password, and then carries
 * key input out and display, LED and session commands in. connect first ends any earlier session
 * through disconnect, stores the target and credentials, and Login opens the socket, wraps its
 * stream in a PendantLink, runs a one-line login exchange and only then starts reading. Received
 * commands reach OnCommandReceived, which updates the shared Leds collection and the num-lock
 * state before raising the matching event. Outgoing keys pass through ToHT414Key, SendWindowsKey
 * or charPressed, which add shift and num taps where a character needs them. An IOException while
 * sending a key drops the session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Xml.Linq;

using System.Net.Sockets;
using System.IO;
using System.Reactive.Subjects;
using System.Reactive.Linq;
using System.Reactive.Concurrency;
using Zenrolia.Robotics.Sp1;
using Zenrolia.Robotics.Framework.Supervisor;
using System.Globalization;
using Splat;

namespace Zenrolia.Sp1
{
    /// <summary>
    /// Holds one session at a time. tcpClient and link are set by OpenConnection and cleared by
    /// disconnect, and the key and property members check link for null, so they send nothing when
    /// no session is open.
    /// </summary>
    public class HT414Protocol : IMCPCommunication, IDisposable
    {
        /****************************************/
        /*                EVENTS                */
        /****************************************/
        public event EventHandler<LedChangedEventArgs> ledChanged;
        /// <summary>
        /// These display, bell, reset and LED events are raised only from OnCommandReceived, one
        /// for each received command of the matching kind, and are skipped when nobody subscribes.
        /// </summary>
        public event EventHandler clearScreen;
        public event EventHandler<BellEventArgs> bell;
        public event EventHandler<TextEventArgs> text;
        public event EventHandler<TextXYEventArgs> textXY;
        public event EventHandler<TextAttributeEventArgs> textAttribute;
        public event EventHandler<CursorAttributeEventArgs> cursorAttribute;
        public event EventHandler<CursorPositionChangedEventArgs> cursorPositionChanged;
        public event EventHandler reset;

        /// <summary>
        /// Login raises connected after a successful login. CloseConnection raises disconnected on
        /// every disconnect call, including the one at the start of each connect, so subscribers
        /// get a disconnected event even when no session was open. checkString is forwarded from
        /// the link, and OnCheckString throws when it has no subscriber.
        /// </summary>
        public event EventHandler<ConnectEventArgs> connected;
        public event EventHandler<DisconnectEventArgs> disconnected;
        public event EventHandler<TextEventArgs> utf8Text;
        public event EventHandler<TextXYEventArgs> utf8TextXY;
        public event EventHandler<CheckStringEventArgs> checkString;

        /****************************************/
        /*             PROPERTIES               */
        /****************************************/

        public ConnectionStatus Status { get; private set; }

        /// <summary>
        /// accessor on the led bit map
        /// </summary>
        public LedCollection Leds { get; private set; }

        /// <summary>
        /// Get or Set Working mode
        /// </summary>
        public WorkingMode workingMode
        {
            // Checks the four input flags in a fixed order, and the last flag that is set wins.
            // For example, with both compLocal and manuFast set the result is TEST. With no link,
            // or with none of the flags set, the result stays UNKNOWN.
            get
            {
                WorkingMode ret = WorkingMode.UNKNOWN;
                DeadMan input = null;

                if (link != null)
                {
                    // GetDin is read once, so all four flags come from the same input object.
                    input = link.GetDin;
                    if (input.compRemote)
                    {
                        ret = WorkingMode.REMOTE;
                    }
                    if (input.compLocal)
                    {
                        ret = WorkingMode.LOCAL;
                    }
                    if (input.manuSlow)
                    {
                        ret = WorkingMode.MANUAL;
                    }
                    if (input.manuFast)
                    {
                        ret = WorkingMode.TEST;
                    }
                }

                return ret;
            }
            // Clears all four mode flags before setting the one that matches the value, so at most
            // one flag is set afterwards. UNKNOWN, or any value not listed, leaves all four
            // cleared. Without a link the assignment is ignored.
            set
            {
                DeadMan input = null;

                if (link != null)
                {
                    input = link.GetDin;
                    input.compRemote = false;
                    input.compLocal = false;
                    input.manuSlow = false;
                    input.manuFast = false;

                    switch (value)
                    {
                        case WorkingMode.TEST: input.manuFast = true; break;
                        case WorkingMode.REMOTE: input.compRemote = true; break;
                        case WorkingMode.LOCAL: input.compLocal = true; break;
                        case WorkingMode.MANUAL: input.manuSlow = true; break;
                    }
                }
            }
        }

        /// <summary>
        /// Get or Set dead man input
        /// </summary>
        public bool deadMan
        {
            // Reads and writes the deadMan flag on the link's input object. With no link the
            // getter returns false and the setter does nothing, the same pattern that parking and
            // power use below.
            get { return (link == null) ? false : link.GetDin.deadMan; }
            set { if (link != null) link.GetDin.deadMan = value; }
        }

        /// <summary>
        /// Get or Set dummy plug
        /// </summary>
        public bool dummyPlug
        {
            // Unlike its neighbours, this property goes to the link itself rather than to the
            // link's input object.
            get { return (link == null) ? false : link.DummyPlug; }
            set { if (link != null) link.DummyPlug = value; }
        }

        /// <summary>
        /// Get or Set parking state
        /// </summary>
        public bool parking
        {
            get { return (link == null) ? false : link.GetDin.parking; }
            set { if (link != null) link.GetDin.parking = value; }
        }

        /// <summary>
        /// Get or Set Power button state
        /// </summary>
        public bool power
        {
            get { return (link == null) ? false : link.GetDin.powerButton; }
            set { if (link != null) link.GetDin.powerButton = value; }
        }

        /****************************************/
        /*      PRIVATE/PROTECTED MEMBERS       */
        /****************************************/
        private TcpClient tcpClient;
        /// <summary>
        /// Stored by connect and read by Login. When userPassword starts with the encoded mark,
        /// Login replaces it with its decoded form.
        /// </summary>
        private string hostAddress;
        private ushort hostPort;
        private string userName;
        private string userPassword;
        /// <summary>
        /// Created by OpenConnection around the socket stream. It is null whenever no session
        /// exists, and the key and property members rely on that.
        /// </summary>
        private PendantLink link;
        private bool numLockOn;     // state of the num lock led
        private bool numLockForced; // num lock toggled off by a key press, to restore on release

        private const string END_OF_LINE = "\n";
        public const int HT414_NB_LED = 13;
        public const int HW_ZENROLIA_NB_LED = 19;
        private const string REPLY_LOGIN_OK = "LoginOK";
        private const string REPLY_LOGIN_FAILED = "LoginFailed";
        private const string REPLY_USER_FAILED = "UserFailed";
        private const string REPLY_PASSWORD_FAILED = "PasswordFailed";
        private const string REPLY_NO_LICENSE = "NoLicense";
        private const char ENCODED_PASSWORD_MARK = '\u0001';
        private const string PASSWORD_KEY = "<password-key>";

        /// <summary>
        /// constructor
        /// </summary>
        public HT414Protocol()
        {
            // The LED collection is created once here and reused across sessions. CloseConnection
            // only resets its entries, and Dispose releases it.
            Leds = new LedCollection();
            Status = ConnectionStatus.DISCONNECT;

            return;
        }

        /// <summary>
        /// Connect to the given instance
        /// </summary>
        /// <param name="address">IP address of the mcp instance</param>
        /// <param name="port">Port of the mcp instance</param>
        /// <param name="user">User name</param>
        /// <param name="pass">Password</param>
        public void connect(string address, UInt16 port, string user, string pass)
        {
            // Same as the five-argument overload with DEFAULT options, so the link is created with
            // its background flag off.
            connect(address, port, user, pass, ConnectionOptions.DEFAULT);
            return;
        }

        public void connect(string address, UInt16 port, string user, string pass, ConnectionOptions options)
        {
            // Any previous session is torn down first, which raises disconnected with USER_REQUEST
            // even when nothing was connected. Login may throw ConnectFailedException, and in that
            // case the stored address and credentials stay set.
            disconnect();
            hostAddress = address;
            hostPort = port;
            userName = user;
            userPassword = pass;

            Login(options);

            return;
        }

        /// <summary>
        /// Disconnect from the current instance
        /// </summary>
        public void disconnect()
        {
            LogHost.Default.Info(lx.com(10685));

            // CloseConnection runs before the link is disposed, so reading is stopped and
            // subscribers are told while the link still exists. The socket is closed last.
            CloseConnection(DisconnectStatus.USER_REQUEST);

            if (link != null)
            {
                LogHost.Default.Info(lx.com(10644));
                link.Dispose();
                link = null;
            }

            if (tcpClient != null)
            {
                LogHost.Default.Info(lx.com(10626));
                tcpClient.Close();
                tcpClient = null;
            }
        }

        /// <summary>
        /// Simulate a key press event
        /// </summary>
        /// <param name="keyCode">the key to class to simulate</param>
        ///  /// <returns>true if no error, else false</returns>
        public bool keyPressed(MCPButton keyCode)
        {
            // ToHT414Key returns ID_NUM for "no mapping", so an unmapped button sends nothing and
            // returns false. The num key itself cannot be sent through this path.
            HT414_KEY htKey = ToHT414Key(keyCode);
            if (htKey != HT414_KEY.ID_NUM)
            {
                try
                {
                    if (link != null)
                    {
                        // With no link the method still returns true for a mapped button, because
                        // only the mapping decides the result.
                        link.KeyDown(htKey);
                    }
                }
                catch (IOException)
                {
                    // A send failure ends the whole session: disconnect disposes the link and
                    // closes the socket, and later key calls send nothing.
                    disconnect();
                    return false;
                }
            }
            return htKey != HT414_KEY.ID_NUM;
        }

        /// <summary>
        /// Simulate a key released event
        /// </summary>
        /// <param name="keyCode">the key to class to simulate</param>
        ///  /// <returns>true if no error, else false</returns>
        public bool keyReleased(MCPButton keyCode)
        {
            // Uses the same mapping and failure handling as keyPressed but sends KeyUp, so the
            // release must name the same button as the press to leave that remote key up.
            HT414_KEY htKey = ToHT414Key(keyCode);
            if (htKey != HT414_KEY.ID_NUM)
            {
                try
                {
                    if (link != null)
                    {
                        link.KeyUp(htKey);
                    }
                }
                catch (IOException)
                {
                    disconnect();
                    return false;
                }
            }
            return htKey != HT414_KEY.ID_NUM;
        }

        /// <summary>
        /// Simulate a key press event
        /// </summary>
        /// <param name="key">the key to class to simulate</param>
        /// <returns>true if no error, else false</returns>
        public bool keyPressed(string key, bool shift, bool control)
        {
            bool ret = false;
            HT414_Windows_Keys keyId;
            // Parsing ignores case, so "space" and "Space" both match. Enum.TryParse also accepts
            // numeric text, and a parsed value that SendWindowsKey has no case for returns false.
            if (Enum.TryParse(key, true, out keyId))
            {
                try
                {
                    // shift and control only choose which remote key is sent. They are not sent as
                    // separate presses, except where SendWindowsKey adds its own shift.
                    ret = SendWindowsKey(keyId, shift, control, true);
                }
                catch (IOException)
                {
                    // On a send failure the session is dropped and ret stays false.
                    disconnect();
                }
            }

            return ret;
        }

        /// <summary>
        /// Simulate a key released event
        /// </summary>
        /// <param name="key">the key to class to simulate</param>
        /// <returns>true if no error, else false</returns>
        public bool keyReleased(string key, bool shift, bool control)
        {
            // The release must pass the same shift and control flags as the press, because those
            // flags choose the remote key that is released.
            bool ret = false;
            HT414_Windows_Keys keyId;
            if (Enum.TryParse(key, true, out keyId))
            {
                try
                {
                    ret = SendWindowsKey(keyId, shift, control, false);
                }
                catch (IOException)
                {
                    disconnect();
                }
            }

            return ret;
        }

        /// <summary>
        /// Types one character as a complete press-and-release sequence. Each letter, digit and
        /// symbol maps to a shared remote key, and useShift and numForce select which of that key's
        /// meanings comes out. A character that is not listed leaves key at ID_NUM, sends nothing
        /// and returns false.
        /// </summary>
        public bool charPressed(char x_char)
        {
            bool useShift = false;
            bool numForce = false;
            HT414_KEY key = HT414_KEY.ID_NUM;

            // Lowercase letters need shift up and num off, uppercase letters need shift with num
            // on, digits and most symbols need shift with num off, and brackets, comparison signs,
            // equals, comma and dot need neither.
            switch (x_char)
            {
                // lower keys without shift
                case 'a': useShift = false; numForce = false; key = HT414_KEY.ID_A_4; break;
                case 'b': useShift = false; numForce = false; key = HT414_KEY.ID_B_UNDERSCORE; break;
                case 'c': useShift = false; numForce = false; key = HT414_KEY.ID_C_3; break;
                case 'd': useShift = false; numForce = false; key = HT414_KEY.ID_D_6; break;
                case 'e': useShift = false; numForce = false; key = HT414_KEY.ID_E_9; break;
                case 'f': useShift = false; numForce = false; key = HT414_KEY.ID_F_SUBSTRACT; break;
                case 'g': useShift = false; numForce = false; key = HT414_KEY.ID_G_DIVIDE; break;
                case 'h': useShift = false; numForce = false; key = HT414_KEY.ID_H_QUESTION_MARK; break;
                case 'i': useShift = false; numForce = false; key = HT414_KEY.ID_I_BACK_SLASH; break;
                case 'j': useShift = false; numForce = false; key = HT414_KEY.ID_J_COLON; break;
                case 'k': useShift = false; numForce = false; key = HT414_KEY.ID_K_EXCLAMATION_MARK; break;
                case 'l': useShift = false; numForce = false; key = HT414_KEY.ID_L_OPEN_BRACE; break;
                case 'm': useShift = false; numForce = false; key = HT414_KEY.ID_M_QUOTE; break;
                case 'n': useShift = false; numForce = false; key = HT414_KEY.ID_N_POURCENT; break;
                case 'o': useShift = false; numForce = false; key = HT414_KEY.ID_O_OPEN_SBRACKET; break;
                case 'p': useShift = false; numForce = false; key = HT414_KEY.ID_P_CLOSED_SBRACKET; break;
                case 'q': useShift = false; numForce = false; key = HT414_KEY.ID_Q_7; break;
                case 'r': useShift = false; numForce = false; key = HT414_KEY.ID_R_ADD; break;
                case 's': useShift = false; numForce = false; key = HT414_KEY.ID_S_5; break;
                case 't': useShift = false; numForce = false; key = HT414_KEY.ID_T_MULTIPLY; break;
                case 'u': useShift = false; numForce = false; key = HT414_KEY.ID_U_DOLLAR; break;
                case 'v': useShift = false; numForce = false; key = HT414_KEY.ID_V_0; break;
                case 'w': useShift = false; numForce = false; key = HT414_KEY.ID_W_8; break;
                case 'x': useShift = false; numForce = false; key = HT414_KEY.ID_X_2; break;
                case 'y': useShift = false; numForce = false; key = HT414_KEY.ID_Y_SEMI_COLON; break;
                case 'z': useShift = false; numForce = false; key = HT414_KEY.ID_Z_1; break;
                case ' ': useShift = false; numForce = false; key = HT414_KEY.ID_SPACE; break;

                // upper keys with shift
                case 'A': useShift = true; numForce = true; key = HT414_KEY.ID_A_4; break;
                case 'B': useShift = true; numForce = true; key = HT414_KEY.ID_B_UNDERSCORE; break;
                case 'C': useShift = true; numForce = true; key = HT414_KEY.ID_C_3; break;
                case 'D': useShift = true; numForce = true; key = HT414_KEY.ID_D_6; break;
                case 'E': useShift = true; numForce = true; key = HT414_KEY.ID_E_9; break;
                case 'F': useShift = true; numForce = true; key = HT414_KEY.ID_F_SUBSTRACT; break;
                case 'G': useShift = true; numForce = true; key = HT414_KEY.ID_G_DIVIDE; break;
                case 'H': useShift = true; numForce = true; key = HT414_KEY.ID_H_QUESTION_MARK; break;
                case 'I': useShift = true; numForce = true; key = HT414_KEY.ID_I_BACK_SLASH; break;
                case 'J': useShift = true; numForce = true; key = HT414_KEY.ID_J_COLON; break;
                case 'K': useShift = true; numForce = true; key = HT414_KEY.ID_K_EXCLAMATION_MARK; break;
                case 'L': useShift = true; numForce = true; key = HT414_KEY.ID_L_OPEN_BRACE; break;
                case 'M': useShift = true; numForce = true; key = HT414_KEY.ID_M_QUOTE; break;
                case 'N': useShift = true; numForce = true; key = HT414_KEY.ID_N_POURCENT; break;
                case 'O': useShift = true; numForce = true; key = HT414_KEY.ID_O_OPEN_SBRACKET; break;
                case 'P': useShift = true; numForce = true; key = HT414_KEY.ID_P_CLOSED_SBRACKET; break;
                case 'Q': useShift = true; numForce = true; key = HT414_KEY.ID_Q_7; break;
                case 'R': useShift = true; numForce = true; key = HT414_KEY.ID_R_ADD; break;
                case 'S': useShift = true; numForce = true; key = HT414_KEY.ID_S_5; break;
                case 'T': useShift = true; numForce = true; key = HT414_KEY.ID_T_MULTIPLY; break;
                case 'U': useShift = true; numForce = true; key = HT414_KEY.ID_U_DOLLAR; break;
                case 'V': useShift = true; numForce = true; key = HT414_KEY.ID_V_0; break;
                case 'W': useShift = true; numForce = true; key = HT414_KEY.ID_W_8; break;
                case 'X': useShift = true; numForce = true; key = HT414_KEY.ID_X_2; break;
                case 'Y': useShift = true; numForce = true; key = HT414_KEY.ID_Y_SEMI_COLON; break;
                case 'Z': useShift = true; numForce = true; key = HT414_KEY.ID_Z_1; break;

                // digital keys forced in num mode
                case '0': useShift = true; numForce = false; key = HT414_KEY.ID_V_0; break;
                // Digits come from the letter keys that carry them. For example, '4' is ID_A_4
                // pressed with shift held and num off.
                case '1': useShift = true; numForce = false; key = HT414_KEY.ID_Z_1; break;
                case '2': useShift = true; numForce = false; key = HT414_KEY.ID_X_2; break;
                case '3': useShift = true; numForce = false; key = HT414_KEY.ID_C_3; break;
                case '4': useShift = true; numForce = false; key = HT414_KEY.ID_A_4; break;
                case '5': useShift = true; numForce = false; key = HT414_KEY.ID_S_5; break;
                case '6': useShift = true; numForce = false; key = HT414_KEY.ID_D_6; break;
                case '7': useShift = true; numForce = false; key = HT414_KEY.ID_Q_7; break;
                case '8': useShift = true; numForce = false; key = HT414_KEY.ID_W_8; break;
                case '9': useShift = true; numForce = false; key = HT414_KEY.ID_E_9; break;

                // symbols forced in num mode 
                case '_': useShift = true; numForce = false; key = HT414_KEY.ID_B_UNDERSCORE; break;
                case '-': useShift = true; numForce = false; key = HT414_KEY.ID_F_SUBSTRACT; break;
                case '/': useShift = true; numForce = false; key = HT414_KEY.ID_G_DIVIDE; break;
                case '?': useShift = true; numForce = false; key = HT414_KEY.ID_H_QUESTION_MARK; break;
                case '\\': useShift = true; numForce = false; key = HT414_KEY.ID_I_BACK_SLASH; break;
                case ':': useShift = true; numForce = false; key = HT414_KEY.ID_J_COLON; break;
                case '!': useShift = true; numForce = false; key = HT414_KEY.ID_K_EXCLAMATION_MARK; break;
                case '{': useShift = true; numForce = false; key = HT414_KEY.ID_L_OPEN_BRACE; break;
                case '\"': useShift = true; numForce = false; key = HT414_KEY.ID_M_QUOTE; break;
                case '%': useShift = true; numForce = false; key = HT414_KEY.ID_N_POURCENT; break;
                case '[': useShift = true; numForce = false; key = HT414_KEY.ID_O_OPEN_SBRACKET; break;
                case ']': useShift = true; numForce = false; key = HT414_KEY.ID_P_CLOSED_SBRACKET; break;
                case '+': useShift = true; numForce = false; key = HT414_KEY.ID_R_ADD; break;
                case '*': useShift = true; numForce = false; key = HT414_KEY.ID_T_MULTIPLY; break;
                case '$': useShift = true; numForce = false; key = HT414_KEY.ID_U_DOLLAR; break;
                case ';': useShift = true; numForce = false; key = HT414_KEY.ID_Y_SEMI_COLON; break;
                // '}' and '<' share ID_INF_CLOSED_BRACE and differ only by shift.
                case '}': useShift = true; numForce = false; key = HT414_KEY.ID_INF_CLOSED_BRACE; break;

                // These keys carry their character unshifted, so they need neither shift nor a num
                // change.
                case '(': useShift = false; numForce = false; key = HT414_KEY.ID_OPEN_BRACKET; break;
                case ')': useShift = false; numForce = false; key = HT414_KEY.ID_CLOSED_BRACKET; break;
                case '>': useShift = false; numForce = false; key = HT414_KEY.ID_SUP; break;
                case '<': useShift = false; numForce = false; key = HT414_KEY.ID_INF_CLOSED_BRACE; break;
                case '=': useShift = false; numForce = false; key = HT414_KEY.ID_EGAL; break;
                case ',': useShift = false; numForce = false; key = HT414_KEY.ID_COMMA; break;
                case '.': useShift = false; numForce = false; key = HT414_KEY.ID_DOT; break;
            }

            if ((key != HT414_KEY.ID_NUM) && (link != null))
            {
                try
                {
                    // numForce is the num state the character needs. When it differs from
                    // numLockOn, the num key is tapped once before the character and once after,
                    // so the remote num state ends where it started. For example, typing 'A' with
                    // num off taps num, holds shift, taps ID_A_4, releases shift and taps num
                    // again. Typing '4' in the same state only holds shift around ID_A_4.
                    if (numForce != numLockOn)
                    {
                        link.KeyDown(HT414_KEY.ID_NUM);
                        link.KeyUp(HT414_KEY.ID_NUM);
                    }
                    // Shift is held across both the key's down and up, so the remote sees a
                    // shifted key. Shift is released before num is restored.
                    if (useShift)
                    {
                        link.KeyDown(HT414_KEY.ID_SHIFT);
                    }

                    link.KeyDown(key);
                    link.KeyUp(key);

                    if (useShift)
                    {
                        link.KeyUp(HT414_KEY.ID_SHIFT);
                    }
                    // Taps num a second time to undo the num change made before the key.
                    if (numForce != numLockOn)
                    {
                        link.KeyDown(HT414_KEY.ID_NUM);
                        link.KeyUp(HT414_KEY.ID_NUM);
                    }
                }
                catch (IOException)
                {
                    // Any send failure drops the session. The return value still reports only
                    // whether the character had a mapping.
                    disconnect();
                }
            }

            return key != HT414_KEY.ID_NUM;
        }

        public void test(string x_dir)
        {
        }

        /// <summary>
        /// Opens the socket and, when a user name is set, sends one login line and reads one reply
        /// line. A read failure, a null reply, or any reply other than the single accepted value
        /// disconnects and throws ConnectFailedException, with a code chosen from the reply. With
        /// an empty user name the exchange is skipped and reading starts at once.
        /// </summary>
        private void Login(ConnectionOptions options)
        {
            Result result = OpenConnection(hostAddress, hostPort, options);
            bool plainPassword = true;

            if (result == Result.SUCCESS)
            {
                if (!string.IsNullOrEmpty(userName))
                {
                    // A first character with code 1 marks an encoded password. The mark is
                    // stripped, the rest is decoded, and plainPassword is cleared. As a result,
                    // the login line's fourth format argument becomes empty and the session
                    // reports CONNECT_ENCRYPTED.
                    if (userPassword.Length > 0 && userPassword[0] == 1)
                    {
                        userPassword = DecodePassword(userPassword.Remove(0, 1));
                        plainPassword = false;
                    }

                    string loginCommand = string.Format(CultureInfo.InvariantCulture, lx.com(10610), new object[]
                    {
                        lx.com(10594),
                        userName, userPassword,
                        plainPassword ? lx.com(10588) : string.Empty
                    });
                    // This write sits outside the try below, so an exception raised while sending
                    // the login line is not turned into ConnectFailedException here.
                    link.WriteLine(loginCommand);
                    string text;
                    try
                    {
                        text = link.ReadLine();
                    }
                    catch (IOException ex)
                    {
                        disconnect();
                        throw new ConnectFailedException(ConnectFailedCode.LOGIN_FAILED, ex.Message);
                    }

                    // Only a reply equal to the expected value lets the login continue. Each
                    // recognised failure reply maps to its own code, and anything else, null
                    // included, gets the generic LOGIN_FAILED after a disconnect.
                    if (text != lx.com(10581))
                    {
                        if (text != null)
                        {
                            if (text == lx.com(10573))
                            {
                                disconnect();
                                throw new ConnectFailedException(ConnectFailedCode.LOGIN_FAILED, lx.com(10525));
                            }

                            if (text == lx.com(10561))
                            {
                                disconnect();
                                throw new ConnectFailedException(ConnectFailedCode.USER_FAILED, lx.com(10512));
                            }

                            if (text == lx.com(10554))
                            {
                                disconnect();
                                throw new ConnectFailedException(ConnectFailedCode.PASSWORD_FAILED, lx.com(10498));
                            }

                            if (text == lx.com(10539))
                            {
                                disconnect();
                                throw new ConnectFailedException(ConnectFailedCode.LICENCE_NOT_FOUND, lx.com(10477));
                            }
                        }

                        disconnect();

                        throw new ConnectFailedException(ConnectFailedCode.LOGIN_FAILED, lx.com(10440));
                    }
                }

                // Reading starts only after the login reply has been read directly with ReadLine,
                // so that reply is consumed here first.
                StartCommunication();

                // A password passed as the mark character followed by encoded text gives
                // CONNECT_ENCRYPTED. Plain text, or an empty user name, gives CONNECT.
                Status = plainPassword ? ConnectionStatus.CONNECT : ConnectionStatus.CONNECT_ENCRYPTED;
                if (connected != null)
                {
                    connected(this, new ConnectEventArgs(hostAddress, hostPort, Status));
                }
            }
            else if (result == Result.ERROR)
            {
                // On a socket error no link is created and the new client stays in tcpClient until
                // the next connect or disconnect closes it.
                throw new ConnectFailedException(ConnectFailedCode.CANNOT_CONNECT, lx.com(10430));
            }
            else if (result == Result.INIT_FAILED)
            {
                throw new ConnectFailedException(ConnectFailedCode.INTERNAL_ERROR, lx.com(10430));
            }
        }

        /// <summary>
        /// Stops reading, marks the session disconnected, switches every LED off and stops its
        /// flashing without raising ledChanged, then raises disconnected with the reason. It leaves
        /// link and tcpClient assigned; only disconnect and Dispose release them.
        /// </summary>
        private void CloseConnection(DisconnectStatus reason)
        {
            link?.StopReading();

            Status = ConnectionStatus.DISCONNECT;

            // reset led values
            foreach (Led led in Leds)
            {
                led.flash = false;
                led.on = false;
            }

            if (disconnected != null)
            {
                disconnected(this, new DisconnectEventArgs(reason));
            }
        }

        /// <summary>
        /// XORs the low byte of each character with the key character at the same index modulo the
        /// key length, so the key repeats. For example, with a three-character key, text index 4
        /// uses key index 1. The byte casts drop the high byte of any character above 255.
        /// </summary>
        private static string DecodePassword(string text)
        {
            StringBuilder sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                byte c = (byte)((byte)text[i] ^ (byte)lx.com(10417)[i % lx.com(10417).Length]);
                sb.Append((char)c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Maps each listed external button to one remote key. JOG_POINT goes to ID_USER, JOG_FRAME
        /// to ID_WORLD, and HELP, MENU and USERPAGE to ID_SKV2 through ID_SKV4. Any button not
        /// listed returns ID_NUM, the no-mapping value.
        /// </summary>
        private static HT414_KEY ToHT414Key(MCPButton key)
        {
            switch (key)
            {
                // direct mapping external button to the HT414
                case MCPButton.JOG_1P:      return HT414_KEY.ID_1P;
                case MCPButton.JOG_1M:      return HT414_KEY.ID_1M;
                case MCPButton.JOG_2P:      return HT414_KEY.ID_2P;
                case MCPButton.JOG_2M:      return HT414_KEY.ID_2M;
                case MCPButton.JOG_3P:      return HT414_KEY.ID_3P;
                case MCPButton.JOG_3M:      return HT414_KEY.ID_3M;
                case MCPButton.JOG_4P:      return HT414_KEY.ID_4P;
                case MCPButton.JOG_4M:      return HT414_KEY.ID_4M;
                case MCPButton.JOG_5P:      return HT414_KEY.ID_5P;
                case MCPButton.JOG_5M:      return HT414_KEY.ID_5M;
                case MCPButton.JOG_6P:      return HT414_KEY.ID_6P;
                case MCPButton.JOG_6M:      return HT414_KEY.ID_6M;
                
                case MCPButton.STOP:        return HT414_KEY.ID_STOP;
                case MCPButton.RUN:         return HT414_KEY.ID_START;

                case MCPButton.JOG_SPEED_HIGH: return HT414_KEY.ID_SPP;
                case MCPButton.JOG_SPEED_LOW: return HT414_KEY.ID_SPM;
             
                case MCPButton.JOG_POINT:   return HT414_KEY.ID_USER;
               
                case MCPButton.JOG_FRAME:   return HT414_KEY.ID_WORLD;
                case MCPButton.JOG_TOOL:    return HT414_KEY.ID_TOOL;
                case MCPButton.JOG_JOINT:   return HT414_KEY.ID_JOINT;

                case MCPButton.IO_1:        return HT414_KEY.ID_F1;
                case MCPButton.IO_2:        return HT414_KEY.ID_F2;
                case MCPButton.IO_3:        return HT414_KEY.ID_F3;

                case MCPButton.SOFT_KEY_1:  return HT414_KEY.ID_SKH1;
                case MCPButton.SOFT_KEY_2:  return HT414_KEY.ID_SKH2;
                case MCPButton.SOFT_KEY_3:  return HT414_KEY.ID_SKH3;
                case MCPButton.SOFT_KEY_4:  return HT414_KEY.ID_SKH4;
                case MCPButton.SOFT_KEY_5:  return HT414_KEY.ID_SKH5;
                case MCPButton.SOFT_KEY_6:  return HT414_KEY.ID_SKH6;
                case MCPButton.SOFT_KEY_7:  return HT414_KEY.ID_SKH7;
                case MCPButton.SOFT_KEY_8:  return HT414_KEY.ID_SKH8;
                
                case MCPButton.MOVE_HOLD:   return HT414_KEY.ID_HOLD;
                case MCPButton.HELP:        return HT414_KEY.ID_SKV2;
                case MCPButton.MENU:        return HT414_KEY.ID_SKV3;
                case MCPButton.USERPAGE:    return HT414_KEY.ID_SKV4;
            }

            return HT414_KEY.ID_NUM;
        }

        /// <summary>
        /// Presses or releases the remote key for a named host key. A press taps num if needed,
        /// holds shift if needed, then sends the key down. A release sends the key up, then
        /// releases shift, then taps num back, so each release undoes its own press. Keys with no
        /// case return false and send nothing.
        /// </summary>
        private bool SendWindowsKey(HT414_Windows_Keys key, bool shift, bool control, bool isPressed)
        {
            HT414_KEY htKey = HT414_KEY.ID_NUM;
            bool useShift = false;
            bool numForce = false;
            switch (key)
            {
                case HT414_Windows_Keys.Space: { htKey = HT414_KEY.ID_SPACE; } break;
                // With control held, an arrow maps to its combined key unshifted. The Home, End,
                // PageUp and PageDown cases send those same combined keys with shift held.
                case HT414_Windows_Keys.Left: { htKey = control == false ? HT414_KEY.ID_LEFT : HT414_KEY.ID_LEFT_HOME; } break;
                case HT414_Windows_Keys.Right: { htKey = control == false ? HT414_KEY.ID_RIGHT : HT414_KEY.ID_RIGHT_END; } break;
                case HT414_Windows_Keys.Up: { htKey = control == false ? HT414_KEY.ID_UP : HT414_KEY.ID_UP_PGUP; } break;
                case HT414_Windows_Keys.Down: { htKey = control == false ? HT414_KEY.ID_DOWN : HT414_KEY.ID_DOWN_PGDN; } break;
                case HT414_Windows_Keys.Home: { htKey = HT414_KEY.ID_LEFT_HOME; useShift = true; } break;
                case HT414_Windows_Keys.End: { htKey = HT414_KEY.ID_RIGHT_END; useShift = true; } break;
                case HT414_Windows_Keys.PageDown: { htKey = HT414_KEY.ID_DOWN_PGDN; useShift = true; } break;
                case HT414_Windows_Keys.PageUp: { htKey = HT414_KEY.ID_UP_PGUP; useShift = true; } break;
                case HT414_Windows_Keys.Tab: { htKey = HT414_KEY.ID_TAB; } break;
                case HT414_Windows_Keys.Back: { htKey = HT414_KEY.ID_BS; } break;
                // shift turns F1 to F3 into ID_SKV2 to ID_SKV4, and F5 to F7 into stop, start and
                // hold. F4 and F8 ignore shift.
                case HT414_Windows_Keys.F1: { htKey = shift == false ? HT414_KEY.ID_SKH1 : HT414_KEY.ID_SKV2; } break;
                case HT414_Windows_Keys.F2: { htKey = shift == false ? HT414_KEY.ID_SKH2 : HT414_KEY.ID_SKV3; } break;
                case HT414_Windows_Keys.F3: { htKey = shift == false ? HT414_KEY.ID_SKH3 : HT414_KEY.ID_SKV4; } break;
                case HT414_Windows_Keys.F4: { htKey = HT414_KEY.ID_SKH4; } break;
                case HT414_Windows_Keys.F5: { htKey = shift == false ? HT414_KEY.ID_SKH5 : HT414_KEY.ID_STOP; } break;
                case HT414_Windows_Keys.F6: { htKey = shift == false ? HT414_KEY.ID_SKH6 : HT414_KEY.ID_START; } break;
                case HT414_Windows_Keys.F7: { htKey = shift == false ? HT414_KEY.ID_SKH7 : HT414_KEY.ID_HOLD; } break;
                case HT414_Windows_Keys.F8: { htKey = HT414_KEY.ID_SKH8; } break;
                // With shift, Add and Subtract become the speed keys. Otherwise they are sent
                // shifted, with a num tap when needed: a press tests numLockOn, and a release
                // tests numLockForced, which the press set, so the release taps num back only if
                // the press tapped it. For example, with num on, pressing Add taps num, sets
                // numLockForced, holds shift and presses ID_R_ADD. Releasing Add then finds
                // numLockForced set, releases ID_R_ADD and shift, clears the flag and taps num
                // again.
                case HT414_Windows_Keys.Add: { if (shift == true) htKey = HT414_KEY.ID_SPP; else { if (isPressed ? numLockOn : numLockForced) numForce = true; useShift = true; htKey = HT414_KEY.ID_R_ADD; } } break;
                case HT414_Windows_Keys.Subtract: { if (shift == true) htKey = HT414_KEY.ID_SPM; else { if (isPressed ? numLockOn : numLockForced) numForce = true; useShift = true; htKey = HT414_KEY.ID_F_SUBSTRACT; } } break;
                // F11 sends the remote shift key itself, held or released together with the host
                // key.
                case HT414_Windows_Keys.F11: { htKey = HT414_KEY.ID_SHIFT; } break;

                case HT414_Windows_Keys.Enter: { htKey = HT414_KEY.ID_RET; } break;
                case HT414_Windows_Keys.Escape: { htKey = HT414_KEY.ID_SKV1; } break;
            }

            // Send errors are not caught here. The string overloads of keyPressed and keyReleased
            // catch IOException and disconnect.
            if ((htKey != HT414_KEY.ID_NUM) && (link != null))
            {
                if (isPressed)
                {
                    if (numForce == true)
                    {
                        numLockForced = true;
                        link.KeyDown(HT414_KEY.ID_NUM);
                        link.KeyUp(HT414_KEY.ID_NUM);
                    }

                    if (useShift)
                    {
                        link.KeyDown(HT414_KEY.ID_SHIFT);
                    }

                    link.KeyDown(htKey);
                }
                else
                {
                    link.KeyUp(htKey);

                    if (useShift)
                    {
                        link.KeyUp(HT414_KEY.ID_SHIFT);
                    }

                    if (numForce == true)
                    {
                        numLockForced = false;
                        link.KeyDown(HT414_KEY.ID_NUM);
                        link.KeyUp(HT414_KEY.ID_NUM);
                    }
                }
            }

            return htKey != HT414_KEY.ID_NUM;
        }

        /// <summary>
        /// Closes any earlier client and creates a new one with exclusive address use, a 10-second
        /// linger on close and Nagle's algorithm off, then connects synchronously. On success it
        /// wraps the network stream in a new link, passing whether background communication was
        /// requested, and subscribes both handlers.
        /// </summary>
        private Result OpenConnection(string address, UInt16 port, ConnectionOptions options)
        {
            while (true)
            {
                if (tcpClient != null)
                {
                    tcpClient.Close();
                }

                tcpClient = new TcpClient
                {
                    ExclusiveAddressUse = true,
                    LingerState = new LingerOption(true, 10),
                    NoDelay = true
                };

                try
                {
                    tcpClient.Connect(address, port);
                }
                catch (SocketException)
                {
                    // On a socket failure no link is built and no handlers are attached.
                    return Result.ERROR;
                }

                link = new PendantLink(tcpClient.GetStream(), address, port, options == ConnectionOptions.BACKGROUND_COMMUNICATION);
                link.CommandReceived += OnCommandReceived;
                link.CheckString += OnCheckString;
                break;
            }

            // Reports SUCCESS only if the client still reads as connected after the stream and
            // link were created.
            return (tcpClient.Connected == true) ? Result.SUCCESS: Result.ERROR;
        }

        /// <summary>
        /// Forwards the link's check request with the link as sender. With no subscriber it throws
        /// NotImplementedException back into the code that raised the event.
        /// </summary>
        private void OnCheckString(object sender, CheckStringEventArgs e)
        {
            if (checkString != null)
            {
                checkString(sender, e);
            }
            else
            {
                throw new NotImplementedException(lx.com(10397));
            }
        }

        /// <summary>
        /// Handles each command from the link. It casts e.data to the payload type that command
        /// carries, updates local state for LED commands and raises the matching event. DISCONNECT,
        /// and any command not listed, end the session through CloseConnection. A payload of
        /// another type throws InvalidCastException.
        /// </summary>
        private void OnCommandReceived(object sender, CommandReceivedEventArgs e)
        {
            switch (e.command)
            {
                case Command.LED:
                    {
                        // retrieve the corresponding led
                        Led led = Leds[((HTLed)e.data).id];
                        switch (((HTLed)e.data).actionLed)
                        {
                            // off
                            case HTLed.LedAction.Off:
                                {
                                    led.flash = false;
                                    led.on = false;
                                }
                                break;

                            // on
                            case HTLed.LedAction.On:
                                {
                                    led.flash = false;
                                    led.on = true;
                                }
                                break;

                            // flash
                            case HTLed.LedAction.Blink:
                                {
                                    // Blink only sets flash and leaves on as it was. Off and On
                                    // both clear flash.
                                    led.flash = true;
                                }
                                break;
                        }

                        // Colors other than red and green leave the previous color in place.
                        switch (((HTLed)e.data).colorLed)
                        {
                            // red
                            case HTLed.LedColor.Red: { led.color = LedColor.RED; } break;

                            // green
                            case HTLed.LedColor.Green: { led.color = LedColor.GREEN; } break;
                        }

                        // store the num lock state 
                        if (((HTLed)e.data).id == HT414_LED.NUM)
                        {
                            // numLockOn follows the NUM LED's on state, which charPressed and
                            // SendWindowsKey compare against. A blink command for that LED leaves
                            // numLockOn unchanged.
                            numLockOn = led.on;
                        }

                        if (ledChanged != null)
                        {
                            ledChanged(this, new LedChangedEventArgs(led));
                        }
                    }
                    break;

                case Command.CLS:
                    {
                        if (clearScreen != null)
                        {
                            clearScreen(this, EventArgs.Empty);
                        }
                    }
                    break;

                case Command.BELL:
                    {
                        if (bell != null)
                        {
                            bell(this, new BellEventArgs(((DeadManDuration)e.data).Duration));
                        }
                    }
                    break;

                case Command.TEXT_UTF8:
                    {
                        if (utf8Text != null)
                        {
                            // UTF-8 frames are decoded from raw bytes here, while the plain TEXT
                            // frames below pass on the string the frame already holds.
                            utf8Text(this, new TextEventArgs(Encoding.UTF8.GetString(((TextFrame)e.data).Text)));
                        }
                    }
                    break;

                case Command.TEXTXY_UTF8:
                    {
                        if (utf8TextXY != null)
                        {
                            utf8TextXY(this, new TextXYEventArgs(((TextXYFrame)e.data).column, ((TextXYFrame)e.data).line, Encoding.UTF8.GetString(((TextXYFrame)e.data).text)));
                        }
                    }
                    break;

                case Command.TEXT:
                    {
                        if (text != null)
                        {
                            text(this, new TextEventArgs(((TextFrame)e.data).SText));
                        }
                    }
                    break;

                case Command.TEXTXY:
                    {
                        if (textXY != null)
                        {
                            textXY(this, new TextXYEventArgs(((TextXYFrame)e.data).column, ((TextXYFrame)e.data).line, ((TextXYFrame)e.data).sText));
                        }
                    }
                    break;

                case Command.TEXT_ATTRIBUTES:
                    {
                        if (textAttribute != null)
                        {
                            textAttribute(this, new TextAttributeEventArgs(((TextAttributesFrame)e.data).attributes));
                        }
                    }
                    break;

                case Command.CURSOR_ATTRIBUTES:
                    {
                        if (cursorAttribute != null)
                        {
                            cursorAttribute(this, new CursorAttributeEventArgs(((CursorAttributeCmd)e.data).Attributes));
                        }
                    }
                    break;

                case Command.CURSOR_POSITION:
                    {
                        if (cursorPositionChanged != null)
                        {
                            cursorPositionChanged(this, new CursorPositionChangedEventArgs(((CursorStatusCmd)e.data).Column, ((CursorStatusCmd)e.data).Line));
                        }
                    }
                    break;

                case Command.RESET:
                    {
                        if (reset != null)
                        {
                            reset(this, EventArgs.Empty);
                        }
                    }
                    break;

                case Command.DISCONNECT:
                    {
                        LogHost.Default.Info(lx.com(10357));
                        // A disconnect from the remote stops reading and raises disconnected with
                        // DISCONNECT_EVENT. The link and the socket stay assigned until disconnect
                        // or Dispose runs.
                        CloseConnection(DisconnectStatus.DISCONNECT_EVENT);
                    }
                    break;

                default:
                    {
                        LogHost.Default.Info(lx.com(10308));
                        // An unrecognised command also closes the session, and the reason is
                        // reported as UNKNOWN_EVENT.
                        CloseConnection(DisconnectStatus.UNKNOWN_EVENT);
                    }
                    break;
            }
        }

        /// <summary>
        /// Called by Login only after the login exchange and before Status is set to a connected
        /// value.
        /// </summary>
        private void StartCommunication()
        {
            link.StartReading();
        }

        // is the object has been disposed
        public bool IsDisposed { get; private set; } = false;

        /// <summary>
        /// The finalizer passes false, so only the socket is closed and Leds and the link are not
        /// touched.
        /// </summary>
        ~HT414Protocol()
        {
            Dispose(false);
        }

        /// <summary>
        /// Dispose does not call disconnect, so no disconnected event is raised and Status keeps
        /// its value.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // IsDisposed makes repeated calls do nothing. It is set only after cleanup has run.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    Leds.Dispose();

                    link?.Dispose();
                    link = null;
                }

                // The socket is closed on both the Dispose path and the finalizer path.
                tcpClient?.Close();
                tcpClient = null;

                IsDisposed = true;
            }
        }

        /// <summary>
        /// BACKGROUND_COMMUNICATION sets the last constructor argument of the link in
        /// OpenConnection to true. DEFAULT leaves it false.
        /// </summary>
        public enum ConnectionOptions
        {
            DEFAULT = 0,
            BACKGROUND_COMMUNICATION = 1,
        }

        /// <summary>
        /// The outcome of OpenConnection, which Login turns into success or a
        /// ConnectFailedException code.
        /// </summary>
        private enum Result
        {
            SUCCESS = 0,
            ERROR = 1,
            INIT_FAILED = 2,
        }
    }
}
