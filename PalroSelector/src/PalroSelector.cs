/*
 * Finds devices on the local network by UDP broadcast, lists them in a modal selection form, and
 * then takes the chosen one through auth queries, an application launch request and a ready
 * handshake. ShowSelector starts SearchPalroTask on a background thread, which passes each usable
 * network interface to LoopInterface. There each valid broadcast reply is parsed, checked against
 * palroList by serial number, screened by a TCP purpose-of-use query, and handed to the form from
 * a Task under lock(palroList). When the dialog closes, the chosen address and entry are read back
 * from the form. CheckAuth, RequestAuth, CancelAuth and LaunchPalroApplication each send from a
 * socket bound to the caller's endpoint and wait for replies on a listener opened on selectorPort.
 * AppWakeupReady then waits on another thread for the ready notice and answers it through
 * SendLaunchResult; failures are reported as return codes and as text set on the form, not as
 * exceptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Diagnostics;
using System.Threading.Tasks;
using PalroSelector.Processes;
using System.Linq;

namespace PalroSelector
{
	/// <summary>
	/// State here is shared by the caller's thread, the search thread, one Task per discovered
	/// device and the wake-up receiver thread; palroList and palroListAddOnly are the members
	/// touched under lock(palroList).
	/// </summary>
	public class PalroSelector
	{
		// カスタマイズ項目  --------------------------------------
		private int	broadcastTimeout = 3000;					// 全インターフェースでの検索に使用するソケットのタイムアウト時間(ms)
		/// <summary>
		/// Destination port for broadcasts and UDP commands, and also the local port the sending
		/// socket binds to for each scanned address.
		/// </summary>
		public int palroPort = 50070;														// PALROのポート
		/// <summary>
		/// Local port that every reply listener in this class binds to, in the search, the auth and
		/// launch methods, the wake-up receiver and SendLaunchResult.
		/// </summary>
		private int selectorPort = 50071;													// こっちのポート

		/// <summary>
		/// TCP port that CheckPurposeOfUse connects to on each newly found device.
		/// </summary>
		public int purposeofuse_palroPort = 50090;											// PALROのポート

		/// <summary>
		/// The value must be a string IPAddress.Parse accepts, because LoopInterface parses it
		/// before any of its exception handlers.
		/// </summary>
		private string	broadcastAddr = Environment.GetEnvironmentVariable("PALRO_BROADCAST_ADDR") ?? "255.255.255.255";	// 接続確認用のbroadcast先
		private string	broadcastMsg = "REQ HOSTNAME";		// 接続確認用のメッセージ
		/// <summary>
		/// Not sent as is: CheckPurposeOfUse builds its request by putting this text in place of
		/// "REQ LAUNCH" inside launcherCmd.
		/// </summary>
		private string	purposeofuseMsg = "REQ PURPOSEOFUSE";								// 出荷区分メッセージ
		private string	checkauthMsg = "REQ CHECKAUTH"; // 認証確認メッセージ
		/// <summary>
		/// The trailing space separates the command from the auth code appended in RequestAuth.
		/// </summary>
		private string	authMsg = "REQ REQUESTAUTH ";  // 認証メッセージ
		private string	cancelauthMsg = "REQ CANCELAUTH";  // 認証キャンセルメッセージ

		// 表示メッセージ
		public string notice_find_01 = "接続するPALROを選んでください。";
		public string notice_find_02 = "";
		public string notice_find_03 = "";
		/// <summary>
		/// Each notice_*_01/_02/_03 triple is passed together as the three text arguments of
		/// SetDescription.
		/// </summary>
		public string notice_tout_01 = "PALROが見つかりませんでした。";
		public string notice_tout_02 = "ネットワークの状態を確認してください。";
		public string notice_tout_03 = "";
		public string notice_busy_01 = "PALROが忙しいようなので実行できません。";
		public string notice_busy_02 = "しばらくしてからもう一度実行してください。";
		public string notice_busy_03 = "";
		public string notice_lost_01 = "PALROが見つからないため実行できません。";
		public string notice_lost_02 = "ネットワークの状態を確認し、";
		public string notice_lost_03 = "もう一度実行してください。";
		public string notice_olds_01 = "PALROに接続できません。";
		public string notice_olds_02 = "新しいバージョンにアップデートしてください。";
		public string notice_olds_03 = "";
		public string notice_already_01 = "他のひとが、ちょっとCommanderを使っています。";
		public string notice_already_02 = "使い終わってからもう一度実行してください。";
		public string notice_already_03 = "";
		public string notice_retry_01 = "PALROに接続できませんでした。";
		public string notice_retry_02 = "ネットワークの状態や、お使いのシステムソフトウェアの";
		public string notice_retry_03 = "バージョンが最新かを確認してください。";
		public string notice_addr_use_01 = "Fwappr、または他のPALROガジェットで、";
		public string notice_addr_use_02 = "PALROを探しています。";
		public string notice_addr_use_03 = "しばらくしてからもう一度実行してください。";
		public string notice_not_compatible_01 = "このPALROは、PALRO ちょっとコマンダーに";
		public string notice_not_compatible_02 = "対応していません。";
		public string notice_not_compatible_03 = "";
		public string notice_err_ping_01 = "PALROが見つかりません。";
		public string notice_err_ping_02 = "PALROのIPアドレスを確認してください。";
		public string notice_err_ping_03 = "";

		// Sapieのバージョン
		public string m_strSapieVer = string.Empty;

		// 基本情報
		private string	readyMsg;				// 接続完了時に表示するメッセージ
		/// <summary>
		/// Background thread that runs SearchPalroTask; SearchCancel joins it.
		/// </summary>
		private Thread	palroSearch;			// PALROインターフェース探し回るスレッドです。
		/// <summary>
		/// Thread that runs AppWakeupReceive; the finalizer waits up to 5 seconds for it.
		/// </summary>
		private Thread	launchResultRecv;		// PALROの起動完了通知受信スレッド
		private SelectorForm	mainForm;
		private Bitmap	listIcon;		// リストビューのPALROアイコン
		private Bitmap	lastIcon;		// 最後の通信時のPALROアイコン

		/// <summary>
		/// Destination port of the ready acknowledgement sent by SendLaunchResult; it stays 0
		/// unless SetApplicationPort is called.
		/// </summary>
		private int		appPort;		// 起動するアプリの(受信用)ポート
		/// <summary>
		/// Sent unchanged by LaunchPalroApplication; the empty string makes that method skip the
		/// network and finish at once.
		/// </summary>
		private string	launcherCmd;	// 起動コマンド

		/// <summary>
		/// Set by SetDefaultPalro; when noLauncher is true, a serialNum equal to this makes the
		/// auth and launch methods return 1 without sending anything.
		/// </summary>
		private string	palroSerial;	// デフォルトで使用するPALROのシリアル番号
		/// <summary>
		/// Struct value that SearchPalroTask overwrites with the placeholder entry and ShowSelector
		/// then replaces with the form's selection.
		/// </summary>
		private PalroEntry		palroInfo;		// 選択したPALROのデータ
		/// <summary>
		/// Display name of the placeholder entry, with empty serial and address, appended when a
		/// search ends without cancellation.
		/// </summary>
		private static string OTHER_PALRO = "その他...";

		/// <summary>ailroidのExeからもとってこれるように</summary>
		public PalroEntry palroFastInfo;

		/// <summary>ポートサーバーから取得したシリアル番号を保持します</summary>
		public string serialNoPreset;

		/// <summary>起動時にポートサーバーから取得したというシリアル番号を指定されているかどうか</summary>
		public bool bIsPreset;

		/// <summary>ポートサーバーから取得したIPアドレスを保持します</summary>
		public string ipPreset;

		// 制御用
		private bool	loopCancel;		// 検索を止めます
		/// <summary>
		/// Ends the loop in SendLaunchResult; in this class only the finalizer sets it.
		/// </summary>
		private bool	selectorEnd;	// 起動成功後の完了準備中の状態に遷移時にtrue
		/// <summary>
		/// Only takes effect together with a matching palroSerial.
		/// </summary>
		private bool 	noLauncher;		// noLauncher=TrueならPALRO側のGadgetへのコマンド送信をスキップ
		                                // オフライン再生などでPALROがいない時のテスト用の比較的安全な所として送信回避

		// 繋いだら呼び出す
		public delegate void CallbackMethod();
		/// <summary>
		/// Invoked after a successful ready handshake, or at once when launcherCmd is empty; null
		/// means nothing is called.
		/// </summary>
		public CallbackMethod indifunc;

		// 見つけたパロの情報を保持しているリスト
		public ArrayList	palroList;
		/// <summary>
		/// palroList keeps every accepted entry for duplicate checks and preset lookup;
		/// palroListAddOnly is a staging list that passes just the newly found entries to
		/// AddPalroList.
		/// </summary>
		public ArrayList	palroListAddOnly;

		// PALROが使用中かの情報を保持しています。
		public bool         m_bAddressAlreadyInUse;

		// 出荷区分の為に使用しているTCPクライアント情報
		public TcpClient	tcpclilv;
		/// <summary>
		/// Kept in fields rather than locals so CancelPurposeOfUse, called from another thread, can
		/// close a query in progress; CheckPurposeOfUse sets both back to null before it returns.
		/// </summary>
		public NetworkStream netStrmlv;

		//コンストラクタ
		public PalroSelector() 
		{
			// One form per instance, reused by every ShowSelector call and updated from the
			// search, task and receiver threads.
			mainForm = new SelectorForm();
			indifunc = null;
			
			// SapieVerを初期化(空)に
			m_strSapieVer = string.Empty;

			palroList = new ArrayList();
			palroListAddOnly = new ArrayList();
		}
		//デストラクタ
		~PalroSelector()
		{
			// Setting selectorEnd lets a running SendLaunchResult loop exit before the wait on the
			// receiver thread.
			selectorEnd = true;

			if (launchResultRecv != null) {
				// 完了準備のスレッドの終了を待ちます。
				launchResultRecv.Join(5000);
			}
		}

		// 繋いだら呼び出されるメソッドを登録(使ってないようだけど)
		public void SetCallback(CallbackMethod func) {
			indifunc = func;
		}

		//  ウインドウ表示＆キャンセル等で戻ってきます。-----------------------------------
		public string ShowSelector(Form appForm, String appLauncherCmd) {
		
			// The three-argument overload always sends commands to the device (noLauncher false).
			return ShowSelector(appForm, appLauncherCmd, false);	//Launcherをonにして、PALROにコマンド送信する通常動作
		}
	
		//  ウインドウ表示＆キャンセル等で戻ってきます。-----------------------------------
		/// <summary>起動時にポートサーバーから取得したというシリアル番号を指定された場合、</summary>
		public string ShowSelector(Form appForm, String appLauncherCmd, bool noLauncher, String serialNo, String ip) {

			serialNoPreset = serialNo;
			bIsPreset = true;
			// ipPreset is assigned only when no serial is given, so the IP lookup in
			// SearchPalroTask is used only in that case.
			if (serialNoPreset == "")
			{
				ipPreset = ip;
			}

			string selectedIP = ""; // 戻り値：選択したPALROのIPアドレス
									
			this.noLauncher = noLauncher;

			if (bIsPreset) {
				mainForm.SetFormStyleDirectLaunch();
			}
			
			// The search starts before the dialog opens, so scanning runs while the modal form is
			// shown and results reach the form from other threads.
			SearchPalro();
			
			mainForm.SetParent(this);
			mainForm.SetDescription(readyMsg, "", "", null);
			mainForm.SetIcon((int)PALROIcon.PALOROID_COMM);
			// リストビューアイコンが初期化時に受け取っていなければ、デフォルトアイコンを設定します。
			/// リストビューアイコンが初期化時に受け取っていなければ、デフォルトアイコンを設定します。
			if (this.listIcon == null)
			{
				/// リストビューアイコンが初期化時に受け取っていなければ、デフォルトアイコンを設定します。
				mainForm.SetListIcon(global::PalroSelector.Properties.Resources.palroIcon);
			}
			else
			{
				/// 初期化時に受け取っていたのリストビューアイコンを設定します。
				mainForm.SetListIcon(this.listIcon);
			}
			this.launcherCmd = appLauncherCmd;
			// Blocks until the form closes; only then are the selection, endpoint and entry read
			// back.
			mainForm.ShowDialog(appForm);
		
			// 使用したPALROの情報を変数に格納します。
			selectedIP = mainForm.GetSelectedPalro();
			this.usedNetEP = mainForm.GetEndPoint();
			this.palroInfo = mainForm.GetPalroInfo();
			
			// これは"なんていうか・・・"の処理です。
			if (selectedIP == null)
			{
				// A null selection is returned as an empty string, so callers always get a string.
				selectedIP = "";
			}
			return selectedIP;
		}

		//  ウインドウ表示＆キャンセル等で戻ってきます。-----------------------------------
		public string ShowSelector(Form appForm, String appLauncherCmd, bool noLauncher) {

			string selectedIP = ""; // 戻り値：選択したPALROのIPアドレス
									
			this.noLauncher = noLauncher;

			// Unlike the preset overload, this one leaves the preset fields and the direct-launch
			// form style untouched, so bIsPreset keeps whatever value it had before.
			SearchPalro();

			mainForm.SetParent(this);
			mainForm.SetDescription("PALROを探しています。", "", "", null);
			mainForm.SetIcon((int)PALROIcon.PALOROID_NEUTRAL);
			// リストビューアイコンが初期化時に受け取っていなければ、デフォルトアイコンを設定します。
			/// リストビューアイコンが初期化時に受け取っていなければ、デフォルトアイコンを設定します。
			if (this.listIcon == null)
			{
				/// リストビューアイコンが初期化時に受け取っていなければ、デフォルトアイコンを設定します。
				mainForm.SetListIcon(global::PalroSelector.Properties.Resources.palroIcon);
			}
			else
			{
				/// 初期化時に受け取っていたのリストビューアイコンを設定します。
				mainForm.SetListIcon(this.listIcon);
			}
			this.launcherCmd = appLauncherCmd;
			mainForm.ShowDialog(appForm);
		
			// 使用したPALROの情報を変数に格納します。
			selectedIP = mainForm.GetSelectedPalro();
			this.usedNetEP = mainForm.GetEndPoint();
			this.palroInfo = mainForm.GetPalroInfo();
			
			// これは"なんていうか・・・"の処理です。
			if (selectedIP == null)
			{
				selectedIP = "";
			}
			return selectedIP;
		}

		//  使用したPALROの情報を返 --------------------
		public string GetSerialNum() {
			// These getters read palroInfo, which holds the form's selection after ShowSelector
			// returns; before any search or dialog its string fields are still null.
			return this.palroInfo.strSerialNo;
		}
		public string GetHostName() {
			return this.palroInfo.strHostname;
		}
		public string GetPalroName() {
			return this.palroInfo.strPalroName;
		}
		public String GetIpAddress() {
			return this.palroInfo.strIP;
		}


		/// ailroidのExeからもとってこれるように
		public string GetFastSerialNum() {
			// palroFastInfo is a public field that this class reads but never assigns.
			return this.palroFastInfo.strSerialNo;
		}
		public string GetFastHostName() {
			return this.palroFastInfo.strHostname;
		}
		public string GetFastPalroName() {
			return this.palroFastInfo.strPalroName;
		}
		public String GetFastIpAddress() {
			return this.palroFastInfo.strIP;
		}

		//----------------------------------------------------------------
		//  Sapieのバージョンを取得します。
		//----------------------------------------------------------------
		public string GetSapieVersion() {
			return m_strSapieVer;
		}

		// カスタマイズ用のメソッド  -------------------------------
		// リストビューのアイコンを指定できます。サイズをそろえて作成して下さい。
		// 32x32を推奨
		public void SetListIcon(Bitmap icon) {
			// Stored only; ShowSelector applies it to the form, or uses the embedded resource icon
			// when it is null.
			listIcon = icon;
		}

		// デフォルトで使用するPALROを指定できます。
		public void SetDefaultPalro(LastSelectType type, String serialNo) {
			// Keeps the serial for the noLauncher check and also passes it to the form to
			// preselect.
			this.palroSerial = serialNo;
			mainForm.SetDefaultPalro(type, serialNo);
		}

		// 接続成功時のアイコンを指定できます。
		// 64x64を推奨
		public void SetLastIcon(Bitmap lastBitmap) {
			this.lastIcon = lastBitmap;
			mainForm.SetLastIcon(lastBitmap);
		}

		// アプリの受信ポートを指定します。
		public void SetApplicationPort(int port) {
			this.appPort = port;
		}

		// PALROとの接続確認が完了したときに表示するメッセージを指定できます。
		public void SetReadyMsg(String msg) {
			this.readyMsg = msg;
		}
	
		// パロセレクターのダイアログのタイトルを変更できます。
		public void SetDialogTitle(String title) {
			mainForm.Text = title;
		}

		/// <summary>
		/// received PALRO Beacon data pasrse to array and set into PalroEntry
		/// system update ver 8.0
		/// </summary>
		/// <param name="data">PALRO Beacon Data Stream</param>
		/// <param name="bIsValidData">PALROの応答として正しいデータか</param>
		/// <returns>return PALRO inform</returns>
		private PalroEntry ParsePalroData(IPEndPoint ipdp, byte[] data, ref bool bIsValidData)
		{
			// All fields start empty and bIsValidData starts false, so an unrecognised packet
			// returns a blank entry that the caller discards.
			PalroEntry newPalro;
			newPalro.strPalroName = "";
			newPalro.strHostname = "";
			newPalro.strIP = "";
			newPalro.strSerialNo = "";
			newPalro.selectedEP = null;
			bIsValidData = false;
			
			//バイト列の文字コードをUTF8ヘキダシ、スペースで区切った文字
			string	hostinfo = System.Text.Encoding.UTF8.GetString(data);
			string[] packetParam = hostinfo.Split(' ');
			// A reply must be exactly five space-separated words, e.g. "ACK HOSTNAME h1 n1 s1"
			// gives hostname h1, name n1 and serial s1; a name containing a space makes six words
			// and the packet is rejected.
			if ((packetParam.Count() == 5) && (packetParam[0] == "ACK") && (packetParam[1] == "HOSTNAME"))
			{

				// The address comes from the UDP sender endpoint, not from the payload.
				newPalro.strIP = ipdp.Address.ToString();
				System.Console.WriteLine(newPalro.strIP);
				newPalro.strHostname = packetParam[2];
				newPalro.strPalroName = packetParam[3];
				newPalro.strSerialNo = packetParam[4];
				bIsValidData = true;

			}

			return newPalro;
		}


		//--------------------------------------------------------
		//  PC上の1つのネットワークインタフェースについて、PALROの探索を行います。----
		//--------------------------------------------------------
		private void LoopInterface(NetworkInterface ni) {
			// Reset on every call, and set below only when the reply port is held by some other
			// process.
			m_bAddressAlreadyInUse = false;

			// One sending socket is used for all unicast addresses of this interface; it is closed
			// after the address loop.
			Socket udpsoc = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, 
				ProtocolType.Udp);
			udpsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
			// ReuseAddress lets this socket bind to palroPort on a local address even while other
			// sockets use that port.
			udpsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);

			
			// PALROのホスト探索ブロードキャストを実行する先のIPアドレス情報を格納する変数です。
			IPInterfaceProperties ipProps = ni.GetIPProperties();

			// PALROのホスト探索ブロードキャストを実行する先のIPアドレス情報を格納する変数です。
			IPAddress broadAddr = IPAddress.Parse(broadcastAddr); // 本当は255.255.255.255

			// ブロードキャストで送信するデータと送信先のEndPointです。
			byte[]		sendBuf = Encoding.UTF8.GetBytes(broadcastMsg);
			// Every broadcast on this interface goes to the same destination: broadcastAddr on
			// palroPort.
			IPEndPoint	bepPalroHost = new IPEndPoint(broadAddr, palroPort);

			// Every unicast address is tried, IPv6 ones included; an IPv6 address cannot be bound
			// to this IPv4 socket, so its Bind throws, the inner handler logs it and the loop
			// moves on.
			foreach (UnicastIPAddressInformation unc in ipProps.UnicastAddresses)
			{

				// 接続やデータを受信する時に使うIPEndPointです。
				IPEndPoint	ep = new IPEndPoint(unc.Address, palroPort);

				try
				{
					// PALRO側から持ち主を表すデータを受信するUDPClientを設定します(ポート)。
					UdpClient	udpclit = new UdpClient(selectorPort);
					udpclit.DontFragment           = true;
					// Receive throws when this timeout runs out, and that exception is what
					// normally ends the read loop below.
					udpclit.Client.ReceiveTimeout  = broadcastTimeout;

					try
					{
						// 探索用ソケットをローカルに紐付け設定します。
						udpsoc.Bind(ep);

						// PALROが確実に受け取れるように、ブロードキャストを10回送信します。
						for (int i = 0; i < 10; i++)
						{
							// Ten sends 100 ms apart take about one second before reading starts.
							Thread.Sleep(100);
							udpsoc.SendTo(sendBuf, bepPalroHost);
						}

						// タイムアウトするまで待機して受信したデータがあるならば。
						bool bIsValidData = false;
						// The loop ends on cancellation, on a zero-length datagram or on any
						// receive error, including the timeout.
						while (this.loopCancel == false)
						{
							try
							{
								// 受信したデータをバイト配列に格納します。
								IPEndPoint ipdp = null;
								byte[] receiveBuf = udpclit.Receive(ref ipdp);

								if (receiveBuf.Length == 0)
								{
									break;
								}

								// bIsValidData is set again for each packet, so one bad packet
								// does not affect later ones.
								PalroEntry newEntry = ParsePalroData(ipdp, receiveBuf, ref bIsValidData);

								if (!bIsValidData)
									continue;

								// 受信に使用したEP情報を設定します。
								newEntry.selectedEP = ep;
								// The serial check runs under the same lock the add Task takes,
								// because entries are added from other threads.
								bool alreadyListed = false;

								// リストの情報で被っているPALROがあるかを確認します。
								lock (palroList)
								foreach (PalroEntry elem in palroList)
								{
									if (elem.strSerialNo == newEntry.strSerialNo)
									{
										alreadyListed = true;
										break;
									}
								}

								// 未登録のPALROで、出荷区分が対応しているならば。
								if ( alreadyListed == false && CheckPurposeOfUse(newEntry.strIP) == 1 && loopCancel == false) //ポート検索時に制御
								{
									// リストビューの更新で重いようなので非同期でおこないます。
									Task task = new Task( () =>	{
										// Add, hand over and RemoveAt(0) happen under one lock, so
										// AddPalroList gets only the new entry and the staging
										// list is cleared again before another task can add.
										lock (palroList) {
										palroList.Add(newEntry);
										palroListAddOnly.Add(newEntry);

										/// それをリストに格納して・・・(追加分だけ渡して、上に追加する
										/// ようにしています。)
										mainForm.AddPalroList(palroListAddOnly);
										palroListAddOnly.RemoveAt(0);
										}

										if (this.loopCancel == false) {

												/// キャンセルボタンを有効にします。
												mainForm.EnableCancelBtn();
												/// OKボタンを有効にします。
												mainForm.EnableOKBtn();
												/// どれかのパロを選択させます。
												mainForm.CheckPalroList();				// グレー表示にしておくため？auto_updateで赤くなっている場合はrow選択時に赤くなるのでここでは処理しない（白になってしまう）
										}
									});
									// Start returns at once, but CheckPurposeOfUse has already run
									// on the search thread, so each new device holds up this read
									// loop for one TCP round trip.
									task.Start();
								}
							}
							catch(Exception)
							{
								// Any receive failure, the 3-second timeout included, ends
								// listening on this address.
								break;
							}
						}
						{
							// On cancellation the listener is closed and the break leaves the
							// address loop; the finally below still runs.
							if (loopCancel == true) {
							udpclit.Close();
							break; // canceで抜ける
							}
						}
						// Reached after a normal end of listening on this address.
						udpsoc.Close(); // breakで抜けていないのでここまで来たら終了してる
					}
					catch(Exception ex)
					{
						System.Console.WriteLine("LoopInterface. Exception=[{0}]", ex.Message);
					}
					finally
					{
						System.Console.WriteLine("LoopInterface : UDPクライアント クローズ");
						// Closing here frees selectorPort for the next address and for the later
						// auth and launch methods.
						udpclit.Close();
					}
				}
				catch(SocketException ex)
				{
					System.Console.WriteLine(ex.ErrorCode.ToString()+":"+ex.Message);
					// Only the listener constructor is outside the inner try, so this case means
					// selectorPort could not be bound; the code then looks up which processes hold
					// palroPort.
					if (ex.ErrorCode == (int)SocketError.AddressAlreadyInUse)
					{
						// With no owner found, the flag stays false and the next address is tried.
						List<ProcessPort>  ppList = ProcessPortHelper.GetCurrentProcessPort(palroPort);
						if (ppList.Count == 0)
						{
							m_bAddressAlreadyInUse = false;
						}
						else 
						{
							// Only the first entry of ppList decides: e.g. a first owner with id
							// 1234 while this process is 5678 sets the flag and stops scanning
							// this interface.
							Process hostProcess = Process.GetCurrentProcess();
							foreach (ProcessPort pp in ppList)
							{
								if (pp.Id == hostProcess.Id)
								{
									m_bAddressAlreadyInUse = false;
									break;
								}
								else
								{
									m_bAddressAlreadyInUse = true;
									break;
								}
							}
						}
						if (m_bAddressAlreadyInUse == true)
						{
							break;
						}
					}
					// Other socket errors skip to the next unicast address.
					continue;
				}
				catch(Exception ex)
				{
					System.Console.WriteLine(ex.Message);
					continue;
				}
				if (this.loopCancel == true)
				{
					break;
				}
			}
			// Runs after every address loop, including exits by break.
			udpsoc.Close(); // sockの実体は最後のIFでまだオープンしたまま breakで抜けたらクローズしていないので必要
			udpsoc.Dispose();
		}

		//--------------------------------------------------------
		// PALROの探索を開始します。                              --
		//--------------------------------------------------------
		public void SearchPalro()
		{
			// PALROの探索スレッドを作成します。
			palroSearch = new Thread(new ThreadStart(SearchPalroTask));

			// バックグラウンドで動作するようにします。
			palroSearch.IsBackground = true;
			
			// 作成したスレッドを起動します。
			palroSearch.Start();
		}

		//--------------------------------------------------------
		// SearchPalroのスレッドで動かしているメソッドです。
		//--------------------------------------------------------
		private void SearchPalroTask()
		{
			// PCに存在する全てのネットワークインターフェイスを取得します。
			NetworkInterface[] nis = NetworkInterface.GetAllNetworkInterfaces();

			// ポートサーバーから取得したPALROが無かった時に備えて探索結果格納リストを初期化しておきます。
			palroList.Clear();
			// Both lists are cleared at the start of each run, so a re-search starts with an empty
			// list.
			palroListAddOnly.Clear();

			// 探索を行います。
			loopCancel = false;
			// Interfaces are scanned one after another, each costing about 1 second of broadcasts
			// plus 3 seconds of listening per unicast address.
			foreach (NetworkInterface ni in nis)
			{
				// インターフェイスが動作しているか、且つループバックアドレス、トンネリング、VPNアダプタではないか

				// SL3Dのエミュレータ→VirtualBox Host-Only Network　内部だとBroadCast出来ないので外す
				// ここで外して、他の禁則な所も外してからパロのパケットを受け取らないと、非同期問題で、
				// 間違えたパロが優先する場合がある。
				// そういう制御にしているので、問題ない

				if (ni.OperationalStatus == OperationalStatus.Up
					&& ni.NetworkInterfaceType != NetworkInterfaceType.Loopback
					&& ni.NetworkInterfaceType != NetworkInterfaceType.Tunnel
					&& ni.Description.ToLower().IndexOf(niDescript) < 0)
				{
					LoopInterface(ni);
				}
				if (this.loopCancel == true)
				{
					break;
				}
			}

			// If nothing was found and the port was not held by another process, every interface
			// is scanned a second time with the same filter.
			if (!this.m_bAddressAlreadyInUse && this.palroList.Count == 0)
			{
				foreach (NetworkInterface ni in nis)
				{
					// インターフェイスが動作しているか、且つループバックアドレス、トンネリング、VPNアダプタではないか

					// SL3Dのエミュレータ→VirtualBox Host-Only Network　内部だとBroadCast出来ないので外す

					if (ni.OperationalStatus == OperationalStatus.Up
						&& ni.NetworkInterfaceType != NetworkInterfaceType.Loopback
						&& ni.NetworkInterfaceType != NetworkInterfaceType.Tunnel
						&& ni.Description.ToLower().IndexOf(niDescript) < 0)
					{
						LoopInterface(ni);
					}
					if (this.loopCancel == true)
					{
						break;
					}
				}
			}

			// The placeholder entry is added only when the search was not cancelled; palroInfo is
			// used as the working copy for it.
			if (this.loopCancel == false)
			{
				// 探索の結果、PALROが見つからなかった時に選択できるように、"その他"のアイテムを用意しています。
				this.palroInfo.strPalroName = OTHER_PALRO;
				this.palroInfo.strSerialNo = "";
				this.palroInfo.strHostname = "";
				this.palroInfo.strIP = "";
				this.palroInfo.selectedEP = null;
				lock (palroList) {
				this.palroListAddOnly.Add(this.palroInfo);
				this.mainForm.AddPalroList(this.palroListAddOnly);
				}

				// 再検索ボタンを有効にします。
				this.mainForm.EnableReSearchBtn();

				// キャンセルボタンを有効にします。
				this.mainForm.EnableCancelBtn();
				
				// OKボタンを有効にします。
				this.mainForm.EnableOKBtn();

				// どれかのパロを選択させます。
				this.mainForm.CheckPalroList();				// グレー表示にしておくため？
			}
			// With a preset serial, the form is asked for its row only if the serial is in
			// palroList; otherwise the form looks up ipPreset, and an index still at -1 ends in
			// the lost-device message.
			if (bIsPreset)
			{
				int index = -1;
				if (serialNoPreset != "")
				{
					lock (palroList)
					foreach (PalroEntry elem in palroList)
					{
						if (elem.strSerialNo == serialNoPreset)
						{
							index = mainForm.SearchForListView(serialNoPreset, ref index);
							break;
						}
					}
				}
				else
				{
					index = mainForm.SearchForIP(ipPreset, ref index);
				}
				if (index == -1)
				{
					mainForm.SetDescription(notice_lost_01, notice_lost_02, notice_lost_03, null);
					mainForm.SetFormStyleDirectLaunchEndFailure();
				}
			}
		}

		//--------------------------------------------------------
		// PALROの探索をキャンセルを行います。
		//--------------------------------------------------------
		public void SearchCancel()
		{
			// Order matters: the flag stops new work, the TCP close releases a query in progress,
			// and Join then blocks the caller until the search thread finishes its current
			// receive.
			this.loopCancel = true;
			this.CancelPurposeOfUse();
			palroSearch.Join();
		}
		//--------------------------------------------------------
		// 途中でスレッド自体を停止する場合内容。利用していない。
		//やる事が多いので止めるべきではない。
		//--------------------------------------------------------
		public void SearchStop()
		{
			// Interrupt wakes the search thread from a sleep with ThreadInterruptedException,
			// which the per-address handler in LoopInterface catches.
			this.palroSearch.Interrupt();
			this.loopCancel = true;
			this.CancelPurposeOfUse();
		}

		/// <summary>
		/// 出荷区分判定に使用しているTCPセッションを開放します。
		/// </summary>
		public void CancelPurposeOfUse()
		{
			// The stream is closed before its client and both fields are set to null, so a
			// repeated call does nothing.
			if (this.netStrmlv != null)
			{
				this.netStrmlv.Close();
				this.netStrmlv.Dispose();
				this.netStrmlv = null;
			}
			if (this.tcpclilv != null)
			{
				this.tcpclilv.Close();
				this.tcpclilv = null;
			}
		}
		//--------------------------------------------------------
		// 出荷区分判定をします
		//--------------------------------------------------------
		public int CheckPurposeOfUse(string strIP, bool ignoreFlg = false)
		{
			//PALROのポートにコマンドを送信し、出荷区分を判定する
			String requestMsg = launcherCmd.Replace("REQ LAUNCH", this.purposeofuseMsg);
			// 1 means accepted and is the default: a failed connect, a cancellation, a timeout or
			// an unrecognised reply all return 1.
			int iRet = 1;

			//PALROのTCPにつなげ、書き込みが出来るようにする。
			if (ignoreFlg || this.loopCancel == false)
			{
				try
				{
					this.tcpclilv = new TcpClient();
					this.tcpclilv.ReceiveTimeout = 3000; // TcpClientはUdpClient.Client.ReceiveTimeout  = broadcastTimeout相当に書き換え
					this.tcpclilv.SendTimeout =  3000;
					this.tcpclilv.NoDelay = true;

					// Connect is not limited by the send and receive timeouts set above.
					this.tcpclilv.Connect(strIP, this.purposeofuse_palroPort);
					this.netStrmlv = this.tcpclilv.GetStream();
				}
				catch (Exception excep)
				{
					Console.WriteLine(excep.Message);
				}
			}
				
			// Checked again after connecting, so a cancellation during the connect skips the send.
			if (ignoreFlg || this.loopCancel == false)
			{
				if (ignoreFlg || this.loopCancel == false)
				{
					bool bSent = false;

					try
					{
						// The frame is one length byte equal to the command length plus 4, then
						// three zero bytes, then the command: a 16-byte command gives 20,0,0,0 and
						// then the 16 bytes. Above 251 bytes Convert.ToByte throws, bSent stays
						// false and the result is 1.
						Byte[] cmdBytes = System.Text.Encoding.UTF8.GetBytes(requestMsg); 
						// 先頭に長さ(+4)を付加した送信バイト配列を作成します
						Byte[] sendBytes = new Byte[] {
							Convert.ToByte(cmdBytes.Length+4),
							Convert.ToByte(0),
							Convert.ToByte(0),
							Convert.ToByte(0) }
							.Concat(cmdBytes).ToArray<byte>();

						// A null stream means the connect failed or was cancelled, so nothing is
						// sent.
						if (null != this.netStrmlv)
						{
							netStrmlv.Write(sendBytes, 0, sendBytes.Length);
							bSent = true;
						}
					}
					catch (Exception excep)
					{
						Console.WriteLine(excep.Message);
					}

					if (bSent)
					{
						// 受信データを結合するバッファ
						Byte[] resultBuf = new Byte[0];
						Byte[] readTemp = new Byte[0];
						// Read waits at most 3 seconds for the reply.
						netStrmlv.ReadTimeout = 3000;

						//readBytesのバッファ
						Byte[] readBytes = new Byte[1024];
						Byte[] respBytes = new Byte[1024];

						bool bRead = true;
						try
						{
							//Buffのバッファを0クリア
							Array.Clear(readBytes, 0, readBytes.Length);

							if (null == this.netStrmlv)
							{
								bRead = false;
							}
							else
							{
								// A single Read of up to 1024 bytes; only what arrives in that
								// call is looked at.
								var readLength = netStrmlv.Read(readBytes, 0, readBytes.Length);
								int resultBufOldLength = resultBuf.Length;
								Array.Resize<byte>(ref resultBuf, resultBuf.Length + readLength);
								Array.Copy(readBytes, 0, resultBuf, resultBufOldLength, readLength);
							}
						}
						catch (Exception excep)
						{
							Console.WriteLine(excep.Message);
						}

						if (bRead)
						{
							//受信したバイト数分を文字列に変換
							String reply = System.Text.Encoding.UTF8.GetString(resultBuf);

							System.Console.WriteLine(reply);

							//空欄だったら、終わる
							if (reply == String.Empty)
							{
								// An empty reply, which is also what a failed Read leaves in
								// resultBuf, counts as accepted.
								iRet = 1;
							}
							else
							{
								string[] replyWords = reply.Split(' ');
								// "PURPOSEOFUSE OK" gives 1 and "PURPOSEOFUSE NG" gives 0; the
								// second word is compared exactly, so any extra character after OK
								// counts as not OK, and replies of any other shape give 1.
								if ((replyWords.Count() == 2) && (replyWords[0] == "PURPOSEOFUSE")){
									if (replyWords[1] == "OK")
									{

										iRet = 1;
									}
									else
									{
										iRet = 0;
										System.Console.WriteLine("[" + reply + "]出荷区分：未対応");
									}
								}
							}
						}
					}
				}
			}

			// 出荷区分ソケット初期化
			if (this.netStrmlv != null)
			{
				// This cleanup runs on every path, so the fields are null again when the method
				// returns.
				this.netStrmlv.Close();
				this.netStrmlv.Dispose();
				this.netStrmlv = null;
			}
			if (this.tcpclilv != null)
			{
				this.tcpclilv.Close();
				this.tcpclilv = null;
			}
			return iRet;
		}
		//--------------------------------------------------------
		// PALROの認証の状態を確認します
		//--------------------------------------------------------
		public int CheckAuth(IPEndPoint useEP, string palroIP, string serialNum)
		{
			// i is declared outside the loop so it can be checked after the loop.
			int i = 0;
			int iRet = -1;

			// Returns 1 without any network traffic when noLauncher is set and this is the default
			// serial.
			if ((noLauncher) && (palroSerial == serialNum)) {
				return 1;
			}


			try
			{
				// With a 60-second receive timeout and three attempts, a silent device makes this
				// method wait about 3 minutes before it returns -1.
				UdpClient	udpclit = new UdpClient(selectorPort);
				udpclit.DontFragment = true;
				udpclit.Client.ReceiveTimeout = 60000;

				Socket udpsoc = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, 
					ProtocolType.Udp);
				udpsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);

				// 認証状態チェック文字列設定
				byte[]		sendBuf = Encoding.UTF8.GetBytes(checkauthMsg);
				// Requests go straight to the device's address on palroPort, not by broadcast.
				IPEndPoint	ep = new IPEndPoint(IPAddress.Parse(palroIP), palroPort);

				// 探索に使用するUDPソケットにローカルEndPointを横付けします。
				udpsoc.Bind(useEP);

				// Each attempt sends the query once and waits for one packet; a packet of the
				// wrong shape uses up the attempt.
				for (i = 0; i < 3; i++)
				{
					try
					{
						// 指定PALROのポート(50070)へ送信
						System.Console.WriteLine("認証有無チェック. 送信=" + checkauthMsg);
						udpsoc.SendTo(sendBuf,  ep);

						// PALRO側からの接続を受け取ります。
						IPEndPoint	epIn = null;
						byte[]	data = udpclit.Receive(ref epIn);

						// 受信したデータから持ち主を判別します。
						string	str = Encoding.UTF8.GetString(data);
						string[] replyWords = str.Split(' ');
						// "ACK CHECKAUTH AUTHED" returns 2, "ACK CHECKAUTH AUTHCANCEL" returns 3
						// and shows the busy message, and any other third word returns 0.
						if ((replyWords.Count() == 3)
							&&  (replyWords[1] == "CHECKAUTH")
							&& (replyWords[0] == "ACK"))
						{
							if (replyWords[2] == "AUTHED")
							{
								iRet = 2;	// 認証要求：認証済み
								System.Console.WriteLine("[" + str + "]認証要求：認証済み");
							}
							else if (replyWords[2] == "AUTHCANCEL")
							{
								iRet = 3;	// 起動失敗(忙しい)
								// 「PALROが忙しいようなので実行できません。」
								mainForm.SetDescription(notice_busy_01, notice_busy_02, notice_busy_03, null);
								mainForm.SetFormStyleDirectLaunchEndFailure();
								System.Console.WriteLine("[" + str + "]起動失敗：忙しい");
							}
							else
							{
								iRet = 0;	// 認証要求：認証していない
								System.Console.WriteLine("[" + str + "]認証要求：認証していない");
							}
							break;
						}
					}
					catch(Exception ex)
					{
						System.Console.WriteLine(ex.Message);
						// 無視して接続を待ち続けます。
					}
				}
				udpsoc.Close();
				udpclit.Close();
			}
			catch(Exception ex)
			{
				// A setup failure, such as a bind error on selectorPort or useEP, or an address
				// that does not parse, shows the not-found message and returns -1.
				System.Console.WriteLine(ex.Message);
				//「PALROが見つかりませんでした。」
				mainForm.SetDescription(notice_tout_01, notice_tout_02, notice_tout_03, null);
				mainForm.SetFormStyleDirectLaunchEndFailure();
				// エラー終了
			}
			// 5回リトライした場合
			if (i == 5)
			{
				// 「PALROが見つかりませんでした。」
				mainForm.SetDescription(notice_tout_01, notice_tout_02, notice_tout_03, null);
				mainForm.SetFormStyleDirectLaunchEndFailure();
			}

			System.Console.WriteLine("認証有無チェック. ret=" + iRet.ToString());
			return iRet;
		}

		//--------------------------------------------------------
		// PALROの認証を行います
		//
		// 認証有無チェック（要求）でAUTHEDが返ってきた場合は
		// 認証は成功したものとみなして、bbsクリアを行う
		//--------------------------------------------------------
		public int RequestAuth(IPEndPoint useEP, string palroIP, string serialNum, string authCode)
		{
			int i = 0;
			int iRet = -1;

			if ((noLauncher) && (palroSerial == serialNum)) {
				return 1;
			}


			try
			{
				// The same 60-second, three-attempt pattern as CheckAuth: up to about 3 minutes
				// when no valid reply comes.
				UdpClient	udpclit = new UdpClient(selectorPort);
				udpclit.DontFragment = true;
				udpclit.Client.ReceiveTimeout = 60000;

				Socket udpsoc = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, 
					ProtocolType.Udp);
				udpsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);

				// 認証要求文字列設定
				byte[]		sendBuf = Encoding.UTF8.GetBytes(authMsg + authCode);
				// "REQ REQUESTAUTH CTRP-0001"
				IPEndPoint	ep = new IPEndPoint(IPAddress.Parse(palroIP), palroPort);

				// 探索に使用するUDPソケットにローカルEndPointを横付けします。
				udpsoc.Bind(useEP);

				for (i = 0; i < 3; i++)
				{
					try
					{
						// 指定PALROのポート(50070)へ送信
						System.Console.WriteLine("認証チェック. 送信=" + authMsg + authCode);
						udpsoc.SendTo(sendBuf,  ep);

						// PALRO側からの接続を受け取ります。
						IPEndPoint	epIn = null;
						byte[]	data = udpclit.Receive(ref epIn);

						// 受信したデータから持ち主を判別します。
						string	str = Encoding.UTF8.GetString(data);
						string[] replyWords = str.Split(' ');
						// "ACK REQUESTAUTH AUTHOK" returns 0; any other third word returns 2; with
						// no matching reply the result stays -1.
						if ((replyWords.Count() == 3)
							&&  (replyWords[1] == "REQUESTAUTH")
							&& (replyWords[0] == "ACK"))
						{
							if (replyWords[2] == "AUTHOK")
							{
								iRet = 0;	// 認証：OK
								System.Console.WriteLine("[" + str + "]認証：OK");

							}
							else
							{
								iRet = 2;	// 認証：NG
								System.Console.WriteLine("[" + str + "]認証：NG");
							}
							break;
						}
					}
					catch(Exception ex)
					{
						System.Console.WriteLine(ex.Message);
						// 無視して接続を待ち続けます。
					}
				}
				udpsoc.Close();
				udpclit.Close();
			}
			catch(Exception ex)
			{
				// The setup failure path shows the not-found message and returns -1.
				System.Console.WriteLine(ex.Message);
				//「PALROが見つかりませんでした。」
				mainForm.SetDescription(notice_tout_01, notice_tout_02, notice_tout_03, null);
				mainForm.SetFormStyleDirectLaunchEndFailure();
				// エラー終了
			}
			// 5回リトライした場合
			if (i == 5)
			{
				// 「PALROが見つかりませんでした。」
				mainForm.SetDescription(notice_tout_01, notice_tout_02, notice_tout_03, null);
				mainForm.SetFormStyleDirectLaunchEndFailure();
			}

			System.Console.WriteLine("認証チェック. ret=" + iRet.ToString());
			return iRet;
		}

		//--------------------------------------------------------
		// PALROの認証のキャンセルを行います
		//
		//--------------------------------------------------------
		public int CancelAuth(IPEndPoint useEP, string palroIP, string serialNum)
		{
			int i = 0;
			int iRet = -1;

			if ((noLauncher) && (palroSerial == serialNum)) {
				return 1;
			}


			try
			{
				UdpClient	udpclit = new UdpClient(selectorPort);
				udpclit.DontFragment = true;
				// A 3-second timeout, so three silent attempts take about 9 seconds.
				udpclit.Client.ReceiveTimeout = 3000;

				Socket udpsoc = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, 
					ProtocolType.Udp);
				udpsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);

				// 認証キャンセル文字列設定
				byte[]		sendBuf = Encoding.UTF8.GetBytes(cancelauthMsg);
				IPEndPoint	ep = new IPEndPoint(IPAddress.Parse(palroIP), palroPort);

				// 探索に使用するUDPソケットにローカルEndPointを横付けします。
				udpsoc.Bind(useEP);

				for (i = 0; i < 3; i++)
				{
					try
					{
						// 指定PALROのポート(50070)へ送信
						System.Console.WriteLine("認証キャンセル. 送信=" + checkauthMsg);
						udpsoc.SendTo(sendBuf,  ep);

						// PALRO側からの接続を受け取ります。
						IPEndPoint	epIn = null;
						byte[]	data = udpclit.Receive(ref epIn);

						// 受信したデータから持ち主を判別します。
						string	str = Encoding.UTF8.GetString(data);
						string[] replyWords = str.Split(' ');
						// Any two-word reply whose second word is CANCELAUTH is taken as
						// confirmation; the first word is not checked.
						if ((replyWords.Count() == 2)
							&&  (replyWords[1] == "CANCELAUTH"))
						{
							System.Console.WriteLine("[" + str + "]認証キャンセル");
							iRet = 0;	// 認証キャンセル通知
							break;
						}
					}
					catch(Exception ex)
					{
						System.Console.WriteLine(ex.Message);
						// 無視して接続を待ち続けます。
					}
				}
				udpclit.Close();
				udpsoc.Close();
			}
			catch(Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				//「PALROが見つかりませんでした。」
				mainForm.SetDescription(notice_tout_01, notice_tout_02, notice_tout_03, null);
				mainForm.SetFormStyleDirectLaunchEndFailure();
				// エラー終了
			}
			// 5回リトライした場合
			if (i == 5)
			{
				// 「PALROが見つかりませんでした。」
				mainForm.SetDescription(notice_tout_01, notice_tout_02, notice_tout_03, null);
				mainForm.SetFormStyleDirectLaunchEndFailure();
			}

			return iRet;
		}

		//--------------------------------------------------------
		// PALROに対してアプリの起動を依頼します。                --
		//--------------------------------------------------------
		public int LaunchPalroApplication(IPEndPoint useEP, string palroIP, string serialNum)
		{
			// Returns 1 for the noLauncher shortcut, 2 for an empty launcherCmd, 0 on a confirmed
			// launch and -1 otherwise.
			int i = 0;
			int iRet = -1;

			if ((noLauncher) && (palroSerial == serialNum)) {
				return 1;
			}

	
			// With no command to send, only the callback, the ready message and closing the form
			// happen.
			if (launcherCmd == "") {
				// コマンドが無いならば、Launcherの動作だけ。
				if (this.indifunc != null)
				{
					indifunc();
				}
				mainForm.SetDescription("準備ができました。", "", "", lastIcon);
				mainForm.SetIcon((int)PALROIcon.PALOROID_HAPPY);
				// Processes pending window messages on the calling thread so the new text can
				// paint before the one-second pause.
				Application.DoEvents();
				Thread.Sleep(1000);
				mainForm.FormClose();
				iRet = 2;

				return iRet;
			}

			System.Console.WriteLine("コマンド["+ this.launcherCmd +"]");

			try
			{
				UdpClient	udpclit = new UdpClient(selectorPort);
				udpclit.DontFragment = true;
				// Ten attempts with a 3-second receive timeout: about 30 seconds before the retry
				// message when the device is silent.
				udpclit.Client.ReceiveTimeout = 3000;

				Socket udpsoc = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, 
					ProtocolType.Udp);
				udpsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);

				byte[]		sendBuf = Encoding.UTF8.GetBytes(this.launcherCmd);
				IPEndPoint	ep = new IPEndPoint(IPAddress.Parse(palroIP), palroPort);

				// 探索に使用するUDPソケットにローカルEndPointを横付けします。
				udpsoc.Bind(useEP);

				// The command is sent again on every attempt, so a lost datagram is simply
				// re-sent.
				for (i = 0; i < 10; i++)
				{
					try
					{
						// 指定PALROのポート(50070)へ送信
						udpsoc.SendTo(sendBuf,  ep);

						// PALRO側からの接続を受け取ります。
						IPEndPoint	epIn = null;
						byte[]	data = udpclit.Receive(ref epIn);

						// 受信したデータから持ち主を判別します。
						string	str = Encoding.UTF8.GetString(data);
						//  PALROのHOSTINFO RESPと誤認することがあるので、回避する
						System.Console.WriteLine("UDPクライアント受信[" + str + "]");
						// Search replies also arrive on selectorPort; decrementing i keeps them
						// from using up one of the ten attempts.
						if (str.Contains("HOSTNAME")) {
							System.Console.WriteLine("PALRO検索の応答なので無視[" + str + "]");
							i = i - 1;
							continue;

						}
						string[] replyWords = str.Split(' ');
						// A three-word LAUNCH CTRP reply, ACK or NAK, shows the outdated-software
						// message and leaves the result at -1.
						if (replyWords.Count() == 3)
						{
							if ((replyWords[1] == "LAUNCH")
								&&  (replyWords[2] == "CTRP"))
							{
								if (replyWords[0] == "ACK")
								{
									mainForm.SetDescription(notice_olds_01, notice_olds_02, notice_olds_03, null);
									mainForm.SetFormStyleDirectLaunchEndFailure();
									System.Console.WriteLine("[" + str + "]起動失敗：古い");
									break;
								}
								else if (replyWords[0] == "NAK")
								{
									mainForm.SetDescription(notice_olds_01, notice_olds_02, notice_olds_03, null);
									mainForm.SetFormStyleDirectLaunchEndFailure();
									System.Console.WriteLine("[" + str + "]起動失敗：古い");
									break;
								}
							}
						}
						else if (replyWords.Count() == 4)
						{
							// "ACK LAUNCH CTRP v" stores v as the version and returns 0; a
							// four-word NAK matches nothing, so the loop sends again.
							if ((replyWords[1] == "LAUNCH")
								&&  (replyWords[2] == "CTRP"))
							{
								// SapieVersion取得処理
								String strSapieVer = replyWords[3];
								System.Console.WriteLine("SapieVersion["+ strSapieVer +"]");

								// ACKの場合、起動成功
								if (replyWords[0] == "ACK")
								{
									// SapieVersion情報をメンバ変数に格納
									this.m_strSapieVer = strSapieVer;

									mainForm.SetDescription(this.readyMsg, "", "", null);

									iRet = 0;
									System.Console.WriteLine("[" + str + "]起動成功");
									break;
								}
							}
						}
						else if (replyWords.Count() == 5)
						{
							// A five-word NAK gives the reason in its last word, e.g. "NAK LAUNCH
							// CTRP v BUSY"; an unknown reason is shown as busy, and a five-word
							// ACK leads to another send.
							if ((replyWords[1] == "LAUNCH") && (replyWords[2] == "CTRP"))
							{
								// SapieVersion取得処理
								String strSapieVer = replyWords[3];
								System.Console.WriteLine("SapieVersion["+ strSapieVer +"]");

								if (replyWords[0] == "NAK")
								{
									if (replyWords[4] == "VERSION")
									{
										mainForm.SetDescription(notice_olds_01, notice_olds_02, notice_olds_03, null);
										mainForm.SetFormStyleDirectLaunchEndFailure();
										System.Console.WriteLine("[" + str + "]起動失敗：古い");
										break;
									}
									if (replyWords[4] == "BUSY")
									{
										mainForm.SetDescription(notice_busy_01, notice_busy_02, notice_busy_03, null);
										mainForm.SetFormStyleDirectLaunchEndFailure();
										System.Console.WriteLine("[" + str + "]起動失敗：忙しい");
										break;
									}
									else if (replyWords[4] == "ALREADY")
									{
										mainForm.SetDescription(notice_already_01, notice_already_02, notice_already_03, null);
										mainForm.SetFormStyleDirectLaunchEndFailure();
										System.Console.WriteLine("[" + str + "]起動失敗：他のひとが使ってる");
										break;
									}
									else
									{	// 読めないエラーなので忙しいって返しとこ
										mainForm.SetDescription(notice_busy_01, notice_busy_02, notice_busy_03, null);
										mainForm.SetFormStyleDirectLaunchEndFailure();
										System.Console.WriteLine("[" + str + "]起動失敗：その他（とりあえず忙しいを表示）");
										break;
									}
								}
							}
						}
					}
					catch(Exception ex)
					{
						System.Console.WriteLine("LaunchPalroApplication : " + ex.Message);
						// A receive timeout only moves on to the next send.
						continue;
					}
				}
				udpclit.Close();
				udpsoc.Close();
			}
			catch(Exception ex)
			{
				// Reached when setup fails before the loop, such as a bind error or an address
				// that does not parse.
				System.Console.WriteLine("1:" + notice_tout_01);
				System.Console.WriteLine(ex.Message);
				//「PALROが見つかりませんでした。」
				mainForm.SetDescription(notice_tout_01, notice_tout_02, notice_tout_03, null);
				mainForm.SetFormStyleDirectLaunchEndFailure();
				// エラー終了
			}
			// 10回リトライした場合
			if (i == 10)
			{
				// Every failure branch above breaks while i is below 10, so this message appears
				// only when ten attempts brought no decisive reply.
				System.Console.WriteLine("2:" + notice_tout_01);
				// 「PALROに接続できませんでした。」
				mainForm.SetDescription(notice_retry_01, notice_retry_02, notice_retry_03, null);
				mainForm.SetFormStyleDirectLaunchEndFailure();
			}

			return iRet;
		}

		//--------------------------------------------------------
		// アプリからの起動通知受け取り開始
		//--------------------------------------------------------
		public void AppWakeupReady(IPEndPoint useEP, string palroIP)
		{
			// マルチスレッドで受信します。
			// 起動完了通知を受け取る為の処理
			System.Console.WriteLine("起動通知送信");
			// Returns at once; waiting for the notice happens on a background thread, which the
			// finalizer waits for.
			this.launchResultRecv = new Thread(new ThreadStart(AppWakeupReceive));
			this.launchResultRecv.IsBackground = true;
			this.launchResultRecv.Start();
		}

		/// <summary>
		/// What AppWakeupReceive got instead of the ready notice, which decides the message shown
		/// after the wait.
		/// </summary>
		private enum APP_WAKEUP_STATUS
		{
			NORMAL	= 0,	// 通常
			BUSY		= 1,	// BUSY
			ALREADY	= 2,	// ALREADY
		} // 起動完了通知受信状態

		//--------------------------------------------------------
		// アプリからの起動通知を受け取ります                   --
		//--------------------------------------------------------
		private void AppWakeupReceive()
		{
			// 起動完了通知を受け取る為の処理
			bool		wakeupOK = false;
			APP_WAKEUP_STATUS	wakeupStatus = APP_WAKEUP_STATUS.NORMAL;
			// Created before the try so the finally can always close it.
			UdpClient	udpclit = new UdpClient(selectorPort);

			System.Console.WriteLine("起動完了通知待機");

			// 起動通知受信のタイムアウト値は60秒です。
			try
			{
				udpclit.DontFragment           = true;
				udpclit.Client.ReceiveTimeout  = 60000;

				IPEndPoint	ipdp = null;
				// One wait of up to 60 seconds; a timeout throws, the status stays NORMAL and
				// wakeupOK false, and the not-found message follows.
				byte[] data = udpclit.Receive(ref ipdp);
				
				string str = Encoding.UTF8.GetString(data);
				// Search replies are skipped, and each later Receive again waits up to 60 seconds.
				while (str.Contains("HOSTNAME"))
				{
					//  PALROのUDPパケットと誤認することがあるので、回避する
					System.Console.WriteLine("PALRO検索の応答なので無視[" + str + "]");

					data = udpclit.Receive(ref ipdp);
					str = Encoding.UTF8.GetString(data);
				}
				System.Console.WriteLine("起動完了通知[" + str + "]");
				// {ACK|NAK} READY CTRP
				if (str == "REQ READY CTRP")
				{
					// 受け取った文字列が起動オッケーの文字列と一緒だったらこっち
					udpclit.Close();
					// The listener is closed first so SendLaunchResult can bind selectorPort
					// itself; SendLaunchResult blocks until its loop ends, so the callback and
					// closing the form come afterwards.
					wakeupOK = true;
					SendLaunchResult();

					if (this.indifunc != null)
					{
						indifunc();
					}
					mainForm.SetDescription("準備ができました。", "", "", lastIcon);
					mainForm.SetIcon((int)PALROIcon.PALOROID_HAPPY);
					Thread.Sleep(1000);
					mainForm.FormClose();
				}
				else if (str.Contains("BUSY"))
				{
					// Any other text that contains neither word leaves NORMAL with wakeupOK false.
					wakeupStatus = APP_WAKEUP_STATUS.BUSY;
				}
				else if (str.Contains("ALREADY"))
				{
					wakeupStatus = APP_WAKEUP_STATUS.ALREADY;
				}
			}
			catch (Exception ex) {
				System.Console.WriteLine("AppWakeupReceive : " + ex.Message);
			}
			finally {
				System.Console.WriteLine("AppWakeupReceive : UDPクライアント クローズ");
				udpclit.Close();
			}

			// NORMAL returns from inside the switch and shows an error only when no ready notice
			// came; BUSY and ALREADY set their message and then reach the error style below.
			switch(wakeupStatus) {
				case APP_WAKEUP_STATUS.BUSY:
					this.mainForm.SetDescription(notice_busy_01, notice_busy_02, notice_busy_03, null);
					break;

				case APP_WAKEUP_STATUS.ALREADY:
					this.mainForm.SetDescription(notice_already_01, notice_already_02, notice_already_03, null);
					break;

				case APP_WAKEUP_STATUS.NORMAL:
				default:
					if (!wakeupOK) {
						System.Console.WriteLine("3:" + notice_tout_01);
						this.mainForm.SetDescription(notice_tout_01, notice_tout_02, notice_tout_03, null);
						this.mainForm.SetErrorStatus();
						this.mainForm.SetFormStyleDirectLaunchEndFailure();
					}
					return;
			}
			// Only the BUSY and ALREADY cases get here.
			this.mainForm.SetErrorStatus();
			this.mainForm.SetFormStyleDirectLaunchEndFailure();

		}

		//--------------------------------------------------------
		// 起動通知を送信                   --
		//--------------------------------------------------------
		private void SendLaunchResult() {
		// 起動した側から接続成功の通知をPALROに送信します。
			UdpClient	udpclit = null;
			try
			{
				// sendOK controls whether the next pass sends: it starts true so the first pass
				// sends "ACK READY CTRP".
				bool	sendOK = true;

				// 起動完了送信文字列を設定
				byte[]	sendBuf = Encoding.UTF8.GetBytes("ACK READY CTRP");
				udpclit = new UdpClient(selectorPort);

				udpclit.DontFragment = true;
				udpclit.Client.ReceiveTimeout = 5000;

				// The reply goes to the form's selected address on appPort; an empty or unparsable
				// selection throws here and the catch ends the method.
				IPEndPoint ipep = new IPEndPoint(IPAddress.Parse(mainForm.GetSelectedPalro()), appPort);
				// Each "REQ READY CTRP" received triggers another acknowledgement and any other
				// packet does not. The loop ends when selectorEnd is set or when 5 seconds pass
				// with no packet, because that Receive timeout throws into the catch.
				while (this.selectorEnd == false)
				{
					if (sendOK == true)
					{
						// 接続完了通知を送信します。
						udpclit.Send(sendBuf, sendBuf.Length, ipep);
						sendOK = false;
					}

					IPEndPoint senderEP = null;
					byte[] replyBytes = udpclit.Receive(ref senderEP);

					if (Encoding.UTF8.GetString(replyBytes) == "REQ READY CTRP")
					{
						sendOK = true;
					}
					else
					{
						sendOK = false;
					}
				}
				udpclit.Close();
			}
			catch (Exception ex)
			{
				System.Console.WriteLine("SendLaunchResult. Exception=[{0}]", ex.Message);
			}
			finally
			{
				if (udpclit != null) udpclit.Close();
			}
		}

		//未対応メッセージ表示
		public void showNotCompatible() {
			// Shows the not-compatible message and the failure style on the form; nothing is sent
			// to the device.
			this.mainForm.SetDescription(this.notice_not_compatible_01, this.notice_not_compatible_02, this.notice_not_compatible_03, null);
			mainForm.SetFormStyleDirectLaunchEndFailure();
			System.Console.WriteLine("PALRO未対応");
			return;
		}

		/// <summary>
		/// Interfaces whose lower-cased description contains this text are skipped, so the value
		/// must be lower case to match.
		/// </summary>
		private string niDescript = "virtual";

		// 変数宣言  ------------------------
		// 基本情報
		private IPEndPoint		usedNetEP;
	}
}
