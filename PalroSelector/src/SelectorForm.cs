using System;
using System.Collections;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace PalroSelector
{
	/// <summary>
	/// The robot selector dialog: lists the robots PalroSelector finds, and on OK checks the chosen
	/// one, launches the robot side and waits until it is ready.
	/// </summary>
	public partial class SelectorForm : Form
	{
		/// <summary>
		/// Sent to RequestAuth only when CheckAuth reports that this client is not yet authorised.
		/// </summary>
		private const string AUTH_CODE = "CTRP-0001";	// 認証要求のコード

		private PalroSelector	m_clsParent;
		private PalroEntry		m_entSelected;		// 接続するPALRO(未選択ならstrIPがnull)
		private Bitmap			m_bmpLast;			// 接続成功時のアイコン
		private string			m_strDefaultSerial;	// デフォルトで選択するPALROのシリアル番号
		private bool			m_bDirectLaunch;	// 探索後そのまま起動するスタイル
		/// <summary>
		/// Only SetFormStyleDirectLaunchEndFailure sets this. LaunchTask clears it at the start and
		/// checks it at the end, so a failure already shown while the launch ran is not shown a
		/// second time.
		/// </summary>
		private bool			m_bFailed;			// 起動失敗を表示済み

		public SelectorForm()
		{
			InitializeComponent();
		}

		// PalroSelectorのスレッドから呼ばれるので、ダイアログのスレッドで実行します。
		private void UI(MethodInvoker m)
		{
			if (this.InvokeRequired)
			{
				// A search or launch thread may end after the dialog has closed: nothing is left to show then.
				if (this.IsHandleCreated)
				{
					// BeginInvoke queues the delegate and returns at once, so the calling thread
					// never waits for the dialog.
					this.BeginInvoke(m);
				}
			}
			else
			{
				m();
			}
		}

		public void SetParent(PalroSelector parent)
		{
			m_clsParent = parent;
		}

		public void SetDescription(string strMsg1, string strMsg2, string strMsg3, Bitmap bmp)
		{
			UI(delegate
			{
				lblDescription1.Text = strMsg1;
				lblDescription2.Text = strMsg2;
				lblDescription3.Text = strMsg3;
				// Resetting the colour undoes SetErrorStatus, so a new message is never left in
				// red.
				lblDescription1.ForeColor = lblDescription2.ForeColor = lblDescription3.ForeColor = SystemColors.ControlText;
				if (bmp != null)
				{
					picIcon.Image = bmp;
				}
			});
		}

		public void SetIcon(int nIcon)
		{
			UI(delegate
			{
				// The happy state shows the SetLastIcon bitmap only when one was given. Every
				// other state, and happy without one, shows the resource icon.
				if (nIcon == (int)PALROIcon.PALOROID_HAPPY && m_bmpLast != null)
				{
					picIcon.Image = m_bmpLast;
				}
				else
				{
					picIcon.Image = global::PalroSelector.Properties.Resources.palroIcon;
				}
			});
		}

		public void SetListIcon(Bitmap bmp)
		{
			// This is not routed through UI, so it must run on the dialog thread. Every row uses
			// ImageIndex 0, so this one image is the icon for all of them.
			imageList1.Images.Clear();
			imageList1.Images.Add(bmp);
		}

		public void SetLastIcon(Bitmap bmp)
		{
			m_bmpLast = bmp;
		}

		public void SetDefaultPalro(LastSelectType type, string strSerial)
		{
			m_strDefaultSerial = strSerial;
		}

		// 接続したPALROのIPアドレス
		public string GetSelectedPalro()
		{
			return m_entSelected.strIP;
		}

		public IPEndPoint GetEndPoint()
		{
			return m_entSelected.selectedEP;
		}

		public PalroEntry GetPalroInfo()
		{
			return m_entSelected;
		}

		public void AddPalroList(ArrayList list)
		{
			// 呼び出し元がすぐにリストから消すので、ここで写します。
			PalroEntry[] entries = (PalroEntry[])list.ToArray(typeof(PalroEntry));
			UI(delegate
			{
				foreach (PalroEntry entry in entries)
				{
					// 探索の応答は何度も来るので、同じPALROは一度だけ載せます。
					if (entry.strSerialNo != "" && SearchForSerial(entry.strSerialNo) != null)
					{
						continue;
					}
					// An empty serial skips the duplicate check, so such entries are added every
					// time they arrive.
					SelectorListViewItem item = new SelectorListViewItem();
					item.Text = entry.strPalroName;
					item.SubItems.Add(entry.strIP);
					item.SubItems.Add(entry.strSerialNo);
					item.ImageIndex = 0;
					item.Tag = entry;
					// Entries with an empty address get no hostIP. SearchForIP never matches them,
					// and LaunchTask treats them as the no-robot choice. IPAddress.Parse throws
					// FormatException on text that is not an address.
					if (entry.strIP != "")
					{
						item.hostIP = new IPEndPoint(IPAddress.Parse(entry.strIP), m_clsParent.palroPort);
					}
					lvPalro.Items.Add(item);
				}
			});
		}

		// デフォルトのPALRO、無ければ先頭を選択します。
		public void CheckPalroList()
		{
			UI(delegate
			{
				SelectorListViewItem item = string.IsNullOrEmpty(m_strDefaultSerial) ? null : SearchForSerial(m_strDefaultSerial);
				// The default robot wins even over a row that is already selected. The first row
				// is picked only when nothing is selected.
				if (item != null)
				{
					item.Selected = true;
				}
				else if (lvPalro.SelectedItems.Count == 0 && lvPalro.Items.Count > 0)
				{
					lvPalro.Items[0].Selected = true;
				}
			});
		}

		public void EnableCancelBtn()
		{
			UI(delegate { btnCancel.Enabled = true; });
		}

		public void EnableOKBtn()
		{
			UI(delegate { btnOK.Enabled = true; });
		}

		// 探索が終わりました。
		public void EnableReSearchBtn()
		{
			UI(delegate
			{
				btnReSearch.Enabled = true;
				if (m_bDirectLaunch)
				{
					return;
				}
				// Address-in-use is checked before the count, so it is reported even when robots
				// were found.
				if (m_clsParent.m_bAddressAlreadyInUse)
				{
					SetDescription(m_clsParent.notice_addr_use_01, m_clsParent.notice_addr_use_02, m_clsParent.notice_addr_use_03, null);
				}
				else if (m_clsParent.palroList.Count == 0)
				{
					SetDescription(m_clsParent.notice_tout_01, m_clsParent.notice_tout_02, m_clsParent.notice_tout_03, null);
				}
				else
				{
					SetDescription(m_clsParent.notice_find_01, m_clsParent.notice_find_02, m_clsParent.notice_find_03, null);
				}
			});
		}

		private SelectorListViewItem SearchForSerial(string strSerial)
		{
			foreach (SelectorListViewItem item in lvPalro.Items)
			{
				if (((PalroEntry)item.Tag).strSerialNo == strSerial)
				{
					return item;
				}
			}
			return null;
		}

		// シリアル番号のPALROがあれば起動します。
		public int SearchForListView(string strSerial, ref int index)
		{
			int n = -1;
			// Invoke waits for the delegate, so n is set before it is returned. -1 means no row
			// had that serial.
			this.Invoke((MethodInvoker)delegate
			{
				SelectorListViewItem item = SearchForSerial(strSerial);
				if (item != null)
				{
					n = item.Index;
					Launch(item);
				}
			});
			index = n;
			return index;
		}

		// IPアドレスのPALROがあれば起動します。
		public int SearchForIP(string strIP, ref int index)
		{
			int n = -1;
			this.Invoke((MethodInvoker)delegate
			{
				foreach (SelectorListViewItem item in lvPalro.Items)
				{
					// Only the address is compared and the port in hostIP is ignored. The first
					// matching row is launched.
					if (item.hostIP != null && item.hostIP.Address.ToString() == strIP)
					{
						n = item.Index;
						Launch(item);
						break;
					}
				}
			});
			index = n;
			return index;
		}

		// 一覧を出さず、見つけたPALROをそのまま起動します。
		public void SetFormStyleDirectLaunch()
		{
			m_bDirectLaunch = true;
			lvPalro.Visible = false;
			btnOK.Visible = false;
			btnReSearch.Visible = false;
			btnCancel.Visible = false;
		}

		// 起動に失敗したので、一覧から選び直せるようにします。
		public void SetFormStyleDirectLaunchEndFailure()
		{
			// Both are set on the calling thread, outside the UI delegate, so LaunchTask sees them
			// at once.
			m_bFailed = true;
			m_entSelected = new PalroEntry();
			UI(delegate
			{
				m_bDirectLaunch = false;
				lvPalro.Visible = btnOK.Visible = btnReSearch.Visible = btnCancel.Visible = true;
				btnCancel.Enabled = btnReSearch.Enabled = true;
				btnOK.Enabled = lvPalro.Items.Count > 0;
			});
		}

		public void SetErrorStatus()
		{
			UI(delegate
			{
				lblDescription1.ForeColor = lblDescription2.ForeColor = lblDescription3.ForeColor = Color.Red;
			});
		}

		// 起動完了
		public void FormClose()
		{
			UI(delegate { this.DialogResult = DialogResult.OK; });
		}

		private void Launch(SelectorListViewItem item)
		{
			// The buttons are disabled first so a second click cannot start a second launch
			// thread. m_entSelected is set before the thread starts because LaunchTask reads it.
			btnOK.Enabled = btnCancel.Enabled = btnReSearch.Enabled = false;
			m_entSelected = (PalroEntry)item.Tag;
			Thread th = new Thread(new ThreadStart(LaunchTask));
			th.IsBackground = true;
			th.Start();
		}

		// 選んだPALROを確認し、アプリを起動して準備完了を待ちます。
		private void LaunchTask()
		{
			// Read once, so a later replacement of m_entSelected does not change the robot this
			// run talks to.
			PalroEntry entry = m_entSelected;
			m_bFailed = false;

			// 探索を止めます(受信ポートを空けるため)。
			m_clsParent.SearchCancel();
			if (entry.strIP == "")
			{
				// "その他..."：PALROなしで閉じます。
				m_entSelected = new PalroEntry();
				UI(delegate { this.DialogResult = DialogResult.Cancel; });
				return;
			}
			// A result of 0 ends the launch after the not-compatible notice, without the retry
			// message.
			if (m_clsParent.CheckPurposeOfUse(entry.strIP, true) == 0)
			{
				m_clsParent.showNotCompatible();
				return;
			}
			// 1 and 2 go on to launch, and 2 is set when RequestAuth returns 0. Any other result,
			// including a refused or cancelled request, ends in the retry message.
			int nRet = m_clsParent.CheckAuth(entry.selectedEP, entry.strIP, entry.strSerialNo);
			if (nRet == 0)
			{
				// 認証されていないので、PALROに認証を求めます。
				int nAuth = m_clsParent.RequestAuth(entry.selectedEP, entry.strIP, entry.strSerialNo, AUTH_CODE);
				if (nAuth == 0)
				{
					nRet = 2;
				}
				else if (nAuth == -1)
				{
					m_clsParent.CancelAuth(entry.selectedEP, entry.strIP, entry.strSerialNo);
				}
			}
			if (nRet == 1 || nRet == 2)
			{
				// 0 waits for the robot side and leaves the dialog open. 1 closes it with OK, and
				// -1 falls through to the retry message. Any other value returns with nothing
				// shown.
				nRet = m_clsParent.LaunchPalroApplication(entry.selectedEP, entry.strIP, entry.strSerialNo);
				if (nRet == 0)
				{
					m_clsParent.AppWakeupReady(entry.selectedEP, entry.strIP);
					return;
				}
				if (nRet == 1)
				{
					FormClose();
				}
				if (nRet != -1)
				{
					return;
				}
			}
			if (!m_bFailed)
			{
				SetDescription(m_clsParent.notice_retry_01, m_clsParent.notice_retry_02, m_clsParent.notice_retry_03, null);
				SetFormStyleDirectLaunchEndFailure();
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (lvPalro.SelectedItems.Count > 0)
			{
				Launch((SelectorListViewItem)lvPalro.SelectedItems[0]);
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			btnOK.Enabled = btnCancel.Enabled = btnReSearch.Enabled = false;
			m_entSelected = new PalroEntry();
			// SearchCancel runs off the dialog thread so the dialog stays responsive. The dialog
			// closes only after the search has stopped.
			Thread th = new Thread(delegate()
			{
				m_clsParent.SearchCancel();
				UI(delegate { this.DialogResult = DialogResult.Cancel; });
			});
			th.IsBackground = true;
			th.Start();
		}

		private void btnReSearch_Click(object sender, EventArgs e)
		{
			btnOK.Enabled = btnCancel.Enabled = btnReSearch.Enabled = false;
			// Clearing the list before the new search lets the duplicate check in AddPalroList
			// start afresh.
			lvPalro.Items.Clear();
			m_entSelected = new PalroEntry();
			SetDescription("PALROを探しています。", "", "", null);
			SetIcon((int)PALROIcon.PALOROID_NEUTRAL);
			m_clsParent.SearchPalro();
		}
	}
}
