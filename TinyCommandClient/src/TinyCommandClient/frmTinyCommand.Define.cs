using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace TinyCommandClient
{
    /// <summary>
    /// 動作記録要求の結果
    /// </summary>
    public enum RET_REC_MOT
    {
        /// <summary>
        /// NONE is the 0 value and so default(RET_REC_MOT); a result never assigned reads as NONE,
        /// not as OK or NG.
        /// </summary>
        RET_REC_MOT_NONE,
        RET_REC_MOT_OK,
        RET_REC_MOT_NG,
        RET_REC_MOT_EXCEPTION,
    }

    public partial class frmTinyCommand : Form
    {
        #region 構造体

        // 行情報
        public struct stLineInfo
        {
            /// <summary>
            /// A struct: reading an entry out of m_line_info_list gives a copy, and a change sticks
            /// only once the copy is stored back under its key.
            /// </summary>
            public int nExecNo;
            public string strCmd;
            public string strParam;
            public string strDispText;
        }

        // 会話(質問)情報
        public struct stCaiwaInfo
        {
            /// <summary>
            /// Like stLineInfo, entries read from m_caiwa_info_list are copies; write the changed
            /// value back for it to take effect.
            /// </summary>
            public int nYesJumpLine;
            public int nNoJumpLine;
            public string strQuestion;
            public string strYes;
            public string strNo;
            public string strQuestionJump;
            public string strQuestionEndText;
        }

        // 公開ToDo情報
        internal struct stTodoReleaseInfo
        {
            /// <summary>
            /// May be null; frmDownloadTodo skips such entries and lists only those with release
            /// information.
            /// </summary>
            public CTodoRelaseInfo todoInfo;
            public string strPlrPath;
        }

        // やくそくごと(起動条件)情報
        internal struct stActionInfo
        {
            public int nId;
            public int nUserId;
            public int nToDoInterval;
            public int nRepeatInterval;
            public int nDOW;
            public string strCondition;
            public string strCondition2;
            public string strHour;
            public string strMinute;
            public string strEndHour;
            public string strEndMinute;
            public string strUserName;
        }

        // ロボット側データ(ToDo・モーション・LED・音声・アプリ)情報
        internal struct stDataInfo
        {
            public int nDataType;
            public string strTitle;
            public string strFile;
            public string strUpdate;
            public string strDescription;
        }

        // 元に戻す・やり直し履歴
        internal struct stHistoryML
        {
            /// <summary>
            /// Copying this struct copies only the list references, so every copy shares
            /// liPrePrgLine and liAftPrgLine, and a change to one list shows in all of them.
            /// </summary>
            public eOperation ope;
            public int iPreIndex;
            public int iAftIndex;
            public List<stPrgLine> liPrePrgLine;
            public List<stPrgLine> liAftPrgLine;
            public bool bAddrow;
        }

        // プログラム１行
        internal struct stPrgLine
        {
            public string strExecNo;
            public string strCmd;
            public string strPrm;
            // The step's row data, where a copied or deleted step takes it along (GetRowInfo)
            public stLineInfo? lineInfo;
            /// <summary>
            /// Nullable like lineInfo; null when no question data travels with the step.
            /// </summary>
            public stCaiwaInfo? caiwaInfo;
        }

        // 編集モーション情報
        internal struct stMotInfo
        {
            /// <summary>
            /// A copy of stMotInfo shares the same angle_list dictionary as the original.
            /// </summary>
            public Dictionary<string, string> angle_list;
            public string strStartTime;
            public string strExecTime;
        }

        // サーボ情報
        internal struct stServoInfo
        {
            public int nServoId;
            public string strAngle;
        }

        // コンテキストメニュー項目のタグ
        internal struct stContextTag
        {
            public int rowindex;
            public string param;
        }

        #endregion

        #region 列挙

        /// <summary>
        /// SHOW_TODO_NONE is 0, the value a field of this type holds until assigned.
        /// </summary>
        internal enum SHOW_TODO
        {
            SHOW_TODO_NONE,
            SHOW_TODO,
            SHOW_TODO_UPLOAD,
            SHOW_TODO_DOWNLOAD,
        }

        internal enum eOperation
        {
            add,
            del,
            mod,
            move,
        }

        // データ種別 (0:システム、ほかはユーザー)
        internal enum eDataType
        {
            /// <summary>
            /// Only 0 is named; every other nDataType value counts as user data.
            /// </summary>
            PALRO = 0,
        }

        internal enum CONNECT_INFO
        {
            CONNECT,
            DISCONNECT,
            USER_DISCONNECT,
        }

        #endregion

        #region デリゲート

        /// <summary>
        /// Each delegate's signature must match the method passed to it; the ref parameters carry
        /// results back to whoever invokes the delegate.
        /// </summary>
        private delegate bool DeleteLedCallback(int nId);
        private delegate bool DeleteMotionCallback(int nId);
        private delegate bool DeleteSceDataCallback(int nId);
        private delegate bool DeleteSoundCallback(int nId);
        private delegate bool DownloadMotionCallback(CDataGridViewRow row);
        private delegate void DrawActionDataCallback();
        private delegate void DrawDownloadMotionResultCallback(int nRet);
        private delegate void DrawImageDataCallback();
        private delegate void DrawLedDeleteResultCallback(int nRet);
        private delegate void DrawMotionDeleteResultCallback(int nRet);
        private delegate void DrawSceCallback();
        /// <summary>
        /// When a ref-parameter delegate is invoked through Control.Invoke, the updated values come
        /// back in the argument array, not in the caller's own variables.
        /// </summary>
        private delegate void DrawSceDataCallback(DataGridView grdData, bool bReadOnly, bool bVisibleError, ref Dictionary<int, stCaiwaInfo> caiwa_info_list, ref SortedDictionary<int, stLineInfo> line_info_list, ref SortedDictionary<int, PictureBox> image_info_list, string strTitle);
        private delegate void DrawSceDeleteResultCallback(int nRet);
        private delegate void DrawSceListCallback(ref SHOW_TODO showTodo);
        private delegate void DrawSceSaveResultCallback(int nRet);
        private delegate void DrawSoundDeleteResultCallback(int nRet);
        private delegate void EnableWavPlayBtnCallback();
        private delegate void EnabledFunctionCtrlDelegate(bool bEnabled);
        private delegate bool ExecNextLineCallback();
        private delegate void GetSceListCallback();
        private delegate void isCheckConnectingDelegate(ref bool bConnecting);
        private delegate void LearnPoseDelegate(ref bool bResult);
        private delegate bool LoadDataListCallback();
        private delegate void LoadEditMotionDelegate(int nMotionId, ref string strStartTime, ref string strExecTime, ref string strInitMotion);
        private delegate bool LoadLedCallback(int nId, string strTitle);
        private delegate bool LoadListCallback(string strCmd);
        private delegate void ModifyLedListDelegate();
        private delegate bool OpenSceListCallback();
        private delegate void PreviewMotionDelegate(string strStartTime, string strExecTime, string strInitMotion);
        private delegate RET_REC_MOT RecordMotionCallback(int parts);
        private delegate RET_REC_MOT RecordMotionPlayCallback(int parts, bool standup, int alignment_type);
        private delegate RET_REC_MOT RecordMotionSaveCallback(int parts, string strTitle, bool bOverwrite, int nId, ref int nRet);
        private delegate void ReloadMotionListDelegate(bool bReload);
        private delegate void SaveMotionDelegate(int nMotionId, string strTitle, string strStartTime, string strExecTime, string strInitMotion, ref bool bResult);
        private delegate void SelectPrgListCallback();
        private delegate void SetConnStatusCallback(bool bConnect, string strMsg);
        private delegate void SetPreviewImageDelegate();
        private delegate void SetTorqueDelegate(bool bOn);
        private delegate void ShowErrDialogDelegate(string strMsg, string strCaption, MessageBoxButtons buttons, MessageBoxIcon icon);
        private delegate bool StopPreviewCallback();
        private delegate void StopPreviewMotionDelegate();
        private delegate bool UpdateNewLedDelegate(string strTitle, string strFile);
        private delegate bool WaitHttpResponseThreadCallback();

        #endregion

        #region 定数

        // コマンド表示名
        internal const string EXEC_CMD_NAME_INIT = "スタート";
        /// <summary>
        /// Names shown to the user in the editor; the codes below are what is stored and sent.
        /// </summary>
        internal const string EXEC_CMD_NAME_TALK = "話す";
        internal const string EXEC_CMD_NAME_TALK_MOTION = "動きながら話す";
        internal const string EXEC_CMD_NAME_TALK_MOTION_LED = "動きながら光って話す";
        internal const string EXEC_CMD_NAME_QUESTION = "質問する";
        internal const string EXEC_CMD_NAME_VOLUME = "音量を変える";
        internal const string EXEC_CMD_NAME_LISTEN = "聞く";
        internal const string EXEC_CMD_NAME_PAUSE = "待つ";
        internal const string EXEC_CMD_NAME_NECKSP = "首を動かす";
        internal const string EXEC_CMD_NAME_NECK = "首と体を動かす";
        internal const string EXEC_CMD_NAME_NECK_OLD = "首を動かす（旧）";
        internal const string EXEC_CMD_NAME_STANDUP = "立つ";
        internal const string EXEC_CMD_NAME_SITDOWN = "座る";
        internal const string EXEC_CMD_NAME_MOTION = "モーション";
        internal const string EXEC_CMD_NAME_WALK = "歩く";
        internal const string EXEC_CMD_NAME_TURN = "向きを変える";
        internal const string EXEC_CMD_NAME_STARTLED = "光る";
        internal const string EXEC_CMD_NAME_STARTLED_OLD = "LEDを点ける";
        internal const string EXEC_CMD_NAME_STOPLED = "光るのをやめる";
        internal const string EXEC_CMD_NAME_STOPLED_OLD = "LEDを消す";
        internal const string EXEC_CMD_NAME_PHOTO = "写真を撮る";
        internal const string EXEC_CMD_NAME_RECORD = "録音する";
        internal const string EXEC_CMD_NAME_PLAYBACK = "録音を再生する";
        internal const string EXEC_CMD_NAME_SOUND = "音楽を鳴らす";
        internal const string EXEC_CMD_NAME_EXEC_APP = "アプリを起動する";
        internal const string EXEC_CMD_NAME_GOTO = "ジャンプ";
        internal const string EXEC_CMD_NAME_END = "終わる";

        // コマンドコード(プログラムファイルに書かれ、ロボットへ送られる)
        internal const string EXEC_CMD_TALK = "TALK";
        /// <summary>
        /// Steps in files written earlier hold these exact codes, so changing a value leaves such
        /// steps unrecognised and changes what the robot receives. A talk step is stored as "TALK".
        /// </summary>
        internal const string EXEC_CMD_TALK_MOTION = "TALK_MOTION";
        internal const string EXEC_CMD_QUESTION = "QUESTION";
        internal const string EXEC_CMD_VOLUME = "VOLUME";
        internal const string EXEC_CMD_LISTEN = "LISTEN";
        internal const string EXEC_CMD_PAUSE = "PAUSE";
        internal const string EXEC_CMD_NECKSP = "NECKSP";
        internal const string EXEC_CMD_NECK = "NECK";
        internal const string EXEC_CMD_NECK_OLD = "NECK_OLD";
        internal const string EXEC_CMD_STANDUP = "STANDUP";
        internal const string EXEC_CMD_SITDOWN = "SITDOWN";
        internal const string EXEC_CMD_MOTION = "MOTION";
        internal const string EXEC_CMD_WALK = "WALK";
        internal const string EXEC_CMD_TURN = "TURN";
        internal const string EXEC_CMD_STARTLED = "STARTLED";
        internal const string EXEC_CMD_STOPLED = "STOPLED";
        internal const string EXEC_CMD_PHOTO = "PHOTO";
        internal const string EXEC_CMD_RECORD = "RECORD";
        internal const string EXEC_CMD_PLAYBACK = "PLAYBACK";
        internal const string EXEC_CMD_SOUND = "SOUND";
        internal const string EXEC_CMD_EXEC_APP = "EXEC_APP";
        internal const string EXEC_CMD_GOTO = "GOTO";
        internal const string EXEC_CMD_END = "END";

        // 要求モード("ReqMode_" の後に付く)
        internal const string REQ_MODE_SCE_LIST = "SceList";
        /// <summary>
        /// Each value is appended to "ReqMode_", so REQ_MODE_SCE_DATA becomes "ReqMode_SceData"; a
        /// changed value is a different request.
        /// </summary>
        internal const string REQ_MODE_SCE_DATA = "SceData";
        internal const string REQ_MODE_SCE_SAVE = "SceSave";
        internal const string REQ_MODE_SCE_DELETE = "SceDelete";
        internal const string REQ_MODE_PREVIEW = "Preview";
        internal const string REQ_MODE_MOTION_LIST = "MotList";
        internal const string REQ_MODE_MOTION_DELETE = "MotDelete";
        internal const string REQ_MODE_MOTION_EDIT = "MotEdit";
        internal const string REQ_MODE_MOTION_EDIT_SAVE = "MotEditSave";
        internal const string REQ_MODE_MOTION_EDIT_PREVIEW = "MotEditPreview";
        internal const string REQ_MODE_MOTION_EDIT_PREVIEW_STOP = "MotEditPreviewStop";
        internal const string REQ_MODE_MOTION_EDIT_LEARN_POSE = "MotEditLearnPose";
        internal const string REQ_MODE_LED_LIST = "LedList";
        internal const string REQ_MODE_LED_EDIT = "LedEdit";
        internal const string REQ_MODE_LED_DELETE = "LedDelete";
        internal const string REQ_MODE_SOUND_LIST = "SndList";
        internal const string REQ_MODE_SOUND_DELETE = "SndDelete";
        internal const string REQ_MODE_USER_LIST = "UserList";
        internal const string REQ_MODE_YESNO_LIST = "YesNoList";
        internal const string REQ_MODE_YESNO_OTHER_LIST = "YesNoOtherList";
        internal const string REQ_MODE_DOWNLOAD_MOTION_LIST = "DownloadMotList";
        internal const string REQ_MODE_DOWNLOAD_MOTION_SAVE = "DownloadMotSave";
        internal const string REQ_MODE_EXEC_APP_LIST = "ExecAppList";
        internal const string REQ_MODE_GET_TOESENSOR = "GetToeSensor";
        internal const string REQ_MODE_GET_SUPPORT_DOW = "GetSupportDow";
        internal const string REQ_MODE_RECORD_MOTION = "RecMot";
        internal const string REQ_MODE_RECORD_MOTION_CLEAR = "RecMotClear";
        internal const string REQ_MODE_RECORD_MOTION_EXISTS = "RecMotExists";
        internal const string REQ_MODE_RECORD_MOTION_PLAY = "RecMotPlay";
        internal const string REQ_MODE_RECORD_MOTION_SAVE = "RecMotSave";
        internal const string REQ_MODE_RECORD_MOTION_TIME = "RecMotTime";
        internal const string REQ_MODE_RELEASE_TODO = "ReleaseTodo";
        internal const string REQ_MODE_UPLOAD_TODO = "UploadTodo";
        internal const string REQ_MODE_UPLOAD_TODO_EDIT = "UploadTodoEdit";
        internal const string REQ_MODE_DOWNLOAD_TODO = "DownloadTodo";
        internal const string REQ_MODE_DOWNLOAD_TODO_LIST = "DownloadTodoList";
        internal const string REQ_MODE_UPPER_BODY_ON = "UpperBodyOn";
        internal const string REQ_MODE_UPPER_BODY_OFF = "UpperBodyOff";

        // ポストデータのキー("キー=値" を '&' でつなぐ)
        internal const string SCE_PREVIEW_TYPE = "PREVIEW_TYPE=";
        /// <summary>
        /// Each key already ends in '=', so the value follows directly: SCE_SAVE_PARAM_ID with 5
        /// gives "ID=5", and pairs join as "ID=5&amp;FILE=a".
        /// </summary>
        internal const string SCE_SAVE_PARAM_ID = "ID=";
        internal const string SCE_SAVE_PARAM_TITLE = "TITLE=";
        internal const string SCE_SAVE_PARAM_FILE = "FILE=";
        internal const string SCE_SAVE_PARAM_DESCRIPTION = "DESCRIPTION=";
        internal const string SCE_SAVE_PROMISE_ID = "PROMISE_ID=";
        internal const string SCE_SAVE_PROMISE_COND = "PROMISE_COND=";
        internal const string SCE_SAVE_PROMISE_PARAM = "PROMISE_PARAM=";
        internal const string SCE_TODO_RELEASE_ID = "RELEASE_ID=";
        internal const string SCE_TODO_PUBLIC_FLG = "PUBLIC_FLG=";
        internal const string MOT_PARTS = "PARTS=";
        internal const string MOT_EDIT_SERVO_INFO = "SERVO_INFO=";
        internal const string MOT_EDIT_START_TIME = "START=";
        internal const string MOT_EDIT_EXEC_TIME = "EXEC=";
        internal const string MOT_EDIT_INIT_MOTION = "INIT=";
        internal const string MOT_EXEC_STANDUP = "STANDUP=";
        internal const string MOT_EXEC_ALIGNMENT_TYPE = "ALIGNMENT_TYPE=";

        // パラメータ内の改行
        internal const string REPLACE_LF = "\\n";

        // ユーザーデータ(モーション・LED・音声)の登録上限
        internal const int FILE_UPDATE_MAX_NUM = 30;

        // 質問の答え(はい・いいえ)行の開始番号
        internal const int START_REPLY_YES_JUMP = 10000;
        /// <summary>
        /// The no-answer numbering begins 10 above the yes-answer numbering (10010 against 10000);
        /// changing either value changes the numbers given to answer lines.
        /// </summary>
        internal const int START_REPLY_NO_JUMP = 10010;

        #endregion

        #region メンバ

        // やくそくごと・首の表示書式(コンストラクタで設定)
        internal string ACTION_MSG_FMT_NONE;
        /// <summary>
        /// These are fields, not constants, and stay null until the constructor assigns them.
        /// </summary>
        internal string ACTION_MSG_FMT_HUMAN;
        internal string ACTION_MSG_FMT_TIME;
        internal string ACTION_MSG_FMT_TIME_FROMTO;
        internal string ACTION_MSG_FMT_TIME_REPEAT;
        internal string ACTION_MSG_FMT_STANDUP;
        internal string ACTION_MSG_FMT_FALLDOWN;
        internal string ACTION_MSG_FMT_PUSH_TOE;
        internal string NECK_MSG_FMT_UPDOWN;
        internal string NECK_MSG_FMT_RIGHTLEFT;

        internal string strAplname;
        internal string strWorkFileName;
        internal int screenHeight;
        internal int screenWidth;
        internal ListViewItem lviBuf;
        internal List<stHistoryML> listHitoryML;
        internal int iHistPosML;
        internal int iSavePosML;
        internal List<stPrgLine> liRowsBuf;
        internal List<string[]> liParamHelperStr1;
        internal List<string[]> liParamHelperStr2;
        internal Dictionary<string, string> m_command_info_list;
        internal string[] arstrCommand;

        internal CTraceLog m_clsTraceLog;
        internal CHttpClient m_clsHttpClient;
        internal CActiveManager m_clsActiveManager;
        internal CComboBoxList m_combobox_list;
        internal WMPLib.WindowsMediaPlayer mediaplayer;

        internal bool bIsCmdExec;
        internal bool bIsCmdExecStop;
        internal bool m_bConnect;
        internal bool m_bInConnect;
        internal bool m_bInDisconn;
        internal bool m_bFirstConnected;
        internal bool m_bAddNewRow;
        internal bool m_bInHistry;
        internal bool m_bIsWalkFlg;
        internal bool m_bOldVersion;
        internal bool m_bPhotoFlg;
        internal bool m_bPreviewFlg;
        internal bool m_bQuestionEnd;
        internal bool m_bSapieVerFive;
        internal bool m_bSapieVerFourEight;
        internal bool m_bSupportDOW;
        internal bool m_bUploadTodo;
        internal bool m_bDownloadMotion;
        internal bool m_bVersionMismatch;
        /// <summary>
        /// The initializer matters: CONNECT is the enum's 0 value, so a field left at its default
        /// would read as connected.
        /// </summary>
        internal CONNECT_INFO m_connect_info = CONNECT_INFO.DISCONNECT;
        internal long[] longarrVersion;

        internal DataGridViewCellStyle noCellStyle;
        internal DataGridViewCellStyle cmdCellStyle;
        internal DataGridViewCellStyle prmCellStyle;
        internal DataGridViewCellStyle defaultCellStyle;
        internal DataGridViewCellStyle previewCellStyle;
        internal Font m_baseFont;
        internal Color m_baseColor;

        /// <summary>
        /// Being a struct, assigning one of these to the other copies every field; later edits to
        /// m_action_info leave m_org_action_info unchanged.
        /// </summary>
        internal stActionInfo m_action_info;
        internal stActionInfo m_org_action_info;

        internal Dictionary<int, stCaiwaInfo> m_caiwa_info_list;
        /// <summary>
        /// SortedDictionary enumerates in ascending key order; the Dictionary fields below define
        /// no order for their keys.
        /// </summary>
        internal SortedDictionary<int, stLineInfo> m_line_info_list;
        internal SortedDictionary<int, stDataInfo> m_sce_info_list;
        internal Dictionary<int, stDataInfo> m_motion_info_list;
        internal Dictionary<int, stDataInfo> m_led_info_list;
        internal Dictionary<int, stDataInfo> m_sound_info_list;
        internal Dictionary<int, stDataInfo> m_download_motion_list;
        internal Dictionary<int, stDataInfo> m_exec_app_list;
        internal SortedDictionary<int, string> m_user_info_list;
        internal ArrayList m_aylstQuestionEnd;
        internal ArrayList m_aryRow;
        internal ArrayList m_aryOtherRow;
        internal ArrayList m_servo_info_list;
        /// <summary>
        /// Sorted by key as well, so enumeration runs from the lowest key up.
        /// </summary>
        internal SortedDictionary<int, int> m_preview_line_list;
        internal SortedDictionary<int, PictureBox> m_image_info_list;
        internal List<stTodoReleaseInfo> m_todo_download_list;
        internal stTodoReleaseInfo m_todo_update_hist;

        internal string m_strPostdata;
        internal string m_strGuid;
        internal string m_strImgFile;
        internal string m_strSndFile;
        internal string m_strSerialNo;
        internal string m_strHttpRescodeError;
        internal string m_strHttpRescodeWarning;
        internal string m_strMotionTitle;
        internal string m_strLedTitle;
        internal string m_strSoundTitle;
        internal string m_strSelSceTitle;
        internal string m_selected_file_motion;
        internal string m_selected_file_led;
        internal string m_selected_file_sound;
        internal string m_dgvEditExecNoBuf;
        internal string m_dgvEditCmdBuf;
        internal string m_dgvEditPrmBuf;
        // The selected step's row data, the before-value of its next history entry.
        internal stPrgLine m_dgvEditRowBuf;
        /// <summary>
        /// Both start as empty strings, not null.
        /// </summary>
        internal string m_exec_cmd = string.Empty;
        internal string m_load_data = string.Empty;
        internal char[] m_arstrInvalidKey;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread unless SynchronizingObject is
        /// set, so handlers that touch controls have to get back onto the UI thread.
        /// </summary>
        internal System.Timers.Timer m_tmHealthCheck;
        internal System.Timers.Timer m_tmExec;
        internal System.Timers.Timer m_tmPhoto;
        internal Thread m_thRecMotFinSync;
        internal Thread thrdCheckVersion;
        internal Bitmap m_bmpConnect;
        internal Bitmap m_bmpDisconn;

        internal dlgDisconnectMsgBox m_dlgDisconnectMsgBox;
        internal dlgMotionEditor m_dlgMotionEditor;
        internal dlgMsgBox m_dlgMsgBox;
        internal dlgPalroMsgBox m_dlgPalroMsgBox;
        internal dlgSceList m_dlgSceList;
        internal frmCreateMotion m_frmCreateMotion;
        internal frmDownloadMotion m_frmDownloadMotion;
        internal frmDownloadTodo m_frmDownloadTodo;
        internal frmUploadTodo m_frmUploadTodo;
        internal LEDEditor.frmLEDEditor m_frmLedEditor;
        internal DataGridViewComboBoxEditingControl dgvcbCommand;

        internal int m_imgline;
        internal int m_nCellEnterRow;
        internal int m_nCellEnterCol;
        internal int m_nCountUserLed;
        internal int m_nCountUserMotion;
        internal int m_nCountUserSound;
        internal int m_nDelSceId;
        internal int m_nPreviewDisconnectCnt;
        internal int m_nPreviewLine;
        internal int m_nSelLedId;
        internal int m_nSelMotionId;
        internal int m_nSelSceId;
        internal int m_nSelSoundId;
        internal int m_nTodoPublicFlg;
        internal int m_selected_index_exec_app;
        internal int m_selected_index_led;
        internal int m_selected_index_motion;
        internal int m_selected_index_sound;
        internal int m_record_motion_time;
        internal int m_record_motion_time_min;
        internal int m_record_motion_time_sec;

        #endregion
    }
}
