/*
 * Edits one tracking packet. initialize copies the packet's note, number and load flag into the
 * boxes, builds extra carrier inputs from the packet's company and its stored Params strings, and
 * fills empty boxes with gray hint text. The extra input can be a choice list, a text box, a date
 * picker or a check box. A gray ForeColor is the shared marker that a box shows a hint rather than
 * user input: the focus handlers swap hints in and out, and the selection handler rewrites hints
 * when the chosen option changes. savePacket validates the boxes and turns the extra inputs back
 * into a Params array whose layout must match what switchCompany reads; it then adds or updates
 * the packet through PacketHelper, notifies the owner list and closes. initialize must run before
 * the form is shown, because every other method reads packet.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Mitetia.utils;

namespace Mitetia
{
    /// <summary>
    /// 包裹编辑
    /// </summary>
    public partial class PacketCompile : Form
    {
        /// <summary>
        /// Mode values kept as public static ints rather than constants; mode below starts as
        /// MODE_NEW.
        /// </summary>
        public static int MODE_NEW = 0;
        public static int MODE_EDIT = 1;
        public static int MODE_COPY = 2;
     
        /// <summary>
        /// The packet being edited, set by initialize. Every handler and savePacket dereference it,
        /// so none of them may run before initialize.
        /// </summary>
        private data.Packet packet;
        /// <summary>
        /// Gray placeholder for the number box. initialize sets a generic text, switchCompany may
        /// replace it per carrier, and the selection handler may replace it again. number_LostFocus
        /// restores whatever value it holds at that moment.
        /// </summary>
        private string hintNumber = "";
        /// <summary>
        /// Gray placeholder for txtp0. It stays empty for carriers that set none; a blank txtp0
        /// then shows empty gray text, and savePacket still reads it as unfilled.
        /// </summary>
        private string hintTxtp0 = "";

        private int mode = MODE_NEW;
        /// <summary>
        /// Values loaded from a stored packet and compared by checkContentChanged to detect edits;
        /// they stay null or false for a new packet.
        /// </summary>
        private string noteorg;
        private string numberorg;
        private bool loadeventorg;

        public PacketCompile()
        {
            // Builds only the fixed designer layout. The packet-specific labels, inputs and hints
            // come from initialize, which callers must invoke afterwards.
            InitializeComponent();
        }

        /// <summary>
        /// 初始化，各种语言标签的本地化
        /// </summary>
        /// <param name="packet_"></param>
        public void initialize(data.Packet packet_)
        {
            // Stored before anything else because switchCompany, the handlers and savePacket all
            // read this.packet, not the parameter.
            this.packet = packet_;
            // The company display name is looked up once and reused in both title variants and in
            // the number label.
            string companystr = data.Company.getInstance().getCompanyName(packet_.Company);
            this.Text = Locale.get("label_screen_packetcompile") + " -> " + companystr;
            this.labelnote.Text = Locale.get("label_compile_note");
            // The company name is passed as the only argument of the localized label text.
            this.labelnumber.Text = Locale.get("label_compile_info", new string[] { companystr });
            hintNumber = Locale.get("hint_compile_number");
            menuItemCancel.Text = Locale.get("cmd_cancel");
            menuItemSave.Text = Locale.get("cmd_save");
            btnCancel.Text = Locale.get("cmd_cancel");
            btnSave.Text = Locale.get("cmd_save");
            loadEvent.Text = Locale.get("label_compile_loadevent");
            // default hide
            checkp0.Visible = false;
            radiop0.Visible = false;
            txtp0.Visible = false;
            datep0.Visible = false;

            // 如果编辑
            if (packet.RsId > 0)
            {
                // Originals for checkContentChanged are captured first, so that later typing can
                // be compared against them.
                this.noteorg = packet.Note;
                this.numberorg = packet.Number;
                this.loadeventorg=packet.LoadEvent;
                note.Text = this.noteorg;
                number.Text = this.numberorg;
                loadEvent.Checked = this.loadeventorg;
                // Replaces the title set above with the edit-mode title.
                this.Text = Locale.get("label_screen_packetcompileold") + " -> " + companystr;
            }
            else
            {
                hintNumber = Locale.get("hint_compile_number"); 
            }
            // Must run before the hint fill below. switchCompany decides the carrier's hintNumber
            // and hintTxtp0 and may put stored parameter text into txtp0, and the blank checks
            // that follow must see those final values.
            this.switchCompany(packet.Company);


            // 如果没有备注,初始化为默认显示
            if (this.note.Text.Trim().Equals(""))
            {
                this.note.Text = Locale.get("hint_compile_note");
                this.note.ForeColor = System.Drawing.SystemColors.GrayText;
            }
            // 如果在未编辑状态,初始化为默认显示
            if (this.number.Text.Trim().Equals(""))
            {
                this.number.Text = hintNumber;
                this.number.ForeColor = System.Drawing.SystemColors.GrayText;
            }
            // txtp0 may already hold text that switchCompany took from Params. Only a still-blank
            // box gets the hint, which may be empty text shown in gray.
            if (this.txtp0.Text.Trim().Equals(""))
            {
                this.txtp0.Text = hintTxtp0;
                this.txtp0.ForeColor = System.Drawing.SystemColors.GrayText;
            } 

            // Runs last, after all content is set. adv only changes panelAdv's height and
            // visibility.
            this.adv();
        } 
     
        /// <summary>
        /// 根据类型切换参数界面
        /// </summary>
        /// <param name="company"></param>
        private void switchCompany(int company)
        {
            // Layout stays suspended while controls are re-parented into panelAppend, and the
            // single ResumeLayout at the end lays the panel out once.
            this.panelAppend.SuspendLayout();
            // Stored parameter strings. The array must not be null, because Length is read
            // directly; an empty array, as for a new packet, selects each carrier's defaults.
            string[] arr = this.packet.Params;
            // Each case sets the carrier's hints, fills its inputs from arr, makes them visible
            // and adds them to panelAppend. The element layout read here per carrier must match
            // what the same carrier's case in savePacket writes.
            switch (company)
            {
                // Params layout for this carrier: arr[0] is "0" or "1" for the two options, and
                // arr[1] is the text for txtp0. The txtp0 hint starts at the first option's text,
                // and the selection handler switches it when index 1 is chosen.
                case data.Company.AppleStore://Apple : hint_compile_number
                    this.hintNumber = Locale.get("hint_compile_number_apple");
                    this.hintTxtp0 = Locale.get("hint_compile_p0_apple_zip");
                    this.radiop0.Items.Add(Locale.get("hint_compile_p0_apple_zip"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_p0_apple_email")); 
                    // Defaults to the first option. Only the exact string "1" selects the second,
                    // so any other stored value falls back to index 0.
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        if (arr[0].Equals("1"))
                        {
                            radiop0.SelectedIndex = 1;
                        }
                        // A second element is read whenever arr is non-empty. This relies on
                        // savePacket always writing two elements for this carrier.
                        txtp0.Text = arr[1];
                    }
                    radiop0.Visible= true;
                    txtp0.Visible = true;
                    // The designer puts none of txtp0, radiop0, datep0 or checkp0 in a container.
                    // They appear only once a case adds them to panelAppend here.
                    this.panelAppend.Controls.Add(this.txtp0);
                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // All DHL variants listed here share one two-option layout. A stored arr[0] of "1"
                // selects the reference option, and anything else selects the DHL number option.
                case data.Company.DHL://Dhl : hint_compile_number
                case data.Company.DHL_USA:
                case data.Company.DHL_CHINA:
                case data.Company.DHL_HONGKONG:
                case data.Company.DHL_Japan:
                case data.Company.DHL_NETHERLAND:
                case data.Company.DHL_Norway:
                case data.Company.DHL_RUSSIA:
                case data.Company.DHL_TAIWAN:
                case data.Company.DHL_Canada:
                case data.Company.DHL_Portuguese:
                case data.Company.DHL_Spain:
                case data.Company.DHL_Italy:
                case data.Company.DHL_France:
                    this.hintNumber = Locale.get("hint_compile_number_dhl");
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_dhl"));
                    // The second item text is the generic reference hint, which the selection
                    // handler also uses as hintNumber for index 1.
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ref"));  radiop0.SelectedIndex = 0;
                    if (arr.Length > 0 && arr[0].Equals("1"))
                    {
                        radiop0.SelectedIndex = 1;
                    }
                    this.radiop0.Visible = true;

                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // DHL_SWISS has four options and stores the selected index itself, so arr[0] goes
                // straight into SelectedIndex; a stored "3" selects the fourth entry. The text
                // must be a decimal integer from 0 to 3, because Int32.Parse and SelectedIndex
                // accept nothing else.
                case data.Company.DHL_SWISS://Dhl swiss
                    this.hintNumber = Locale.get("hint_compile_number_dhl");
                    // The first two items combine two localized texts with a space. The selection
                    // handler builds the same strings for hintNumber.
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_dhl") + " " + Locale.get("hint_compile_number_dhl_swiss0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ref") + " " + Locale.get("hint_compile_number_dhl_swiss0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_dhl_swiss1"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_dhl_swiss2"));
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        radiop0.SelectedIndex = Int32.Parse(arr[0]);
                    }
                    this.radiop0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // This case and the ones up to USPS only change the number hint. They add no extra
                // input, and savePacket has no case for them, so their Params are saved as an
                // empty array.
                case data.Company.DHL_GLOBALMAIL://Dhl global mail
                    this.hintNumber = Locale.get("hint_compile_number_dhlglobalmail");
                    break;
                case data.Company.DPD://Dpd
                    this.hintNumber = Locale.get("hint_compile_number_dpd");
                    break;
                case data.Company.Fedex://Fedex
                    this.hintNumber = Locale.get("hint_compile_number_fedex");
                    break;
                case data.Company.GLS://Gls
                    this.hintNumber = Locale.get("hint_compile_number_gls");
                    break; 
                // Same two-option layout as DHL. The selection handler swaps hintNumber between
                // the TNT number text and the TNT reference text.
                case data.Company.TNT://Tnt
                    this.hintNumber = Locale.get("hint_compile_number_tnt");
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_tnt"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_tnt_ref")); radiop0.SelectedIndex = 0;
                    if (arr.Length > 0 && arr[0].Equals("1"))
                    {
                        radiop0.SelectedIndex = 1;
                    }
                    this.radiop0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // Same two-option layout. Index 1 uses the generic reference hint in the selection
                // handler, not a UPS-specific one.
                case data.Company.UPS://Ups
                    this.hintNumber = Locale.get("hint_compile_number_ups");
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ups"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ref")); 
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0 && arr[0].Equals("1"))
                    {
                        radiop0.SelectedIndex = 1;
                    }
                    this.radiop0.Visible = true;

                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                case data.Company.USPS://Usps
                    this.hintNumber = Locale.get("hint_compile_number_usps");
                    break;
                // Uses a check box instead of a list. arr[0] "1" checks it and any other value
                // unchecks it; an empty arr leaves it unchecked. No hintNumber is set, so the
                // generic hint from initialize stays.
                case data.Company.EMSChina://Ems : p0:hint_compile_number_ems_0
                    checkp0.Text = Locale.get("hint_compile_number_ems_0");
                    if (arr.Length > 0)
                    {
                        if (arr[0].Equals("1"))
                        {
                            checkp0.Checked = true;
                        }
                        else
                        {
                            checkp0.Checked = false; 
                        }
                    }
                    checkp0.Visible = true; 
                    this.panelAppend.Controls.Add(this.checkp0);
                    break; 
                // Same two-option layout. The selection handler uses the receipt hint for index 1.
                case data.Company.HERMES://Hermes
                    this.hintNumber = Locale.get("hint_compile_number_hermes");
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_hermes"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_hermes_receipt"));
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0 && arr[0].Equals("1"))
                    {
                        radiop0.SelectedIndex = 1;
                    } 
                    this.radiop0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    break; 
                // arr[0] holds a date as ddMMyyyy text (two-digit day, two-digit month, four-digit
                // year, no separators), parsed with the invariant culture. An empty or missing
                // value shows the current date. ParseExact throws on text of any other shape, and
                // the picker only accepts dates inside its designer range.
                case data.Company.DeutschePost://Deutsche Post
                    this.hintNumber = Locale.get("hint_compile_number_deutschepost");
                    if (arr.Length > 0 && !arr[0].Equals(""))
                    {
                        datep0.Value = DateTime.ParseExact(arr[0], "ddMMyyyy", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        datep0.Value = DateTime.Now;
                    } 
                    datep0.Visible = true;
                    this.panelAppend.Controls.Add(this.datep0);
                    break;
                // Same two-option layout, with a separate hint for the second option in the
                // selection handler.
                case data.Company.JIAYI://jiayi
                    this.hintNumber = Locale.get("hint_compile_number_jiayi");
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_jiayi"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_jiayi_refer"));
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0 && arr[0].Equals("1"))
                    {
                        radiop0.SelectedIndex = 1;
                    }
                    this.radiop0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    break; 
                // Two-element layout like AppleStore. arr[0] picks between the two list items by
                // "1" versus anything else, and arr[1] holds the txtp0 text. A non-empty arr must
                // therefore have two elements.
                case data.Company.TNT_Post://Tntpost : p0:: hint_compile_number_tntpost_barcode, hint_compile_number_tntpost_zipcode
                    this.hintNumber = Locale.get("hint_compile_number_tntpost_barcode");
                    this.hintTxtp0 = Locale.get("hint_compile_number_tntpost_zipcode");
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_tntpost_national"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_tntpost_international"));  radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        if (arr[0].Equals("1"))
                        {
                            radiop0.SelectedIndex = 1;
                        }
                        txtp0.Text = arr[1];
                    }
                    radiop0.Visible = true;
                    txtp0.Visible = true;
                    this.panelAppend.Controls.Add(this.txtp0);
                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // Same two-option layout, with a refer hint for index 1 in the selection handler.
                case data.Company.TJoin://Tjoin
                    this.hintNumber = Locale.get("hint_compile_number_tjoin");
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_tjoin"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_tjoin_refer"));
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0 && arr[0].Equals("1"))
                    {
                        radiop0.SelectedIndex = 1;
                    }
                    this.radiop0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    break; 
                // Same two-option layout. The second option's hint comes from the tcat_int text.
                case data.Company.TCat://Tcat : hint_compile_number
                    this.hintNumber = Locale.get("hint_compile_number_tcat");
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_tcat"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_tcat_int"));  radiop0.SelectedIndex = 0;
                    if (arr.Length > 0 && arr[0].Equals("1"))
                    {
                        radiop0.SelectedIndex = 1;
                    }
                    this.radiop0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // Seven options and no number hint of its own here; only the selection handler
                // sets a carrier-specific hintNumber. arr[0] is the index as a decimal string, so
                // a stored "5" selects the sixth entry. The string must parse and stay within 0 to
                // 6.
                case data.Company.Post_TW://Posttw : hint_compile_number
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_posttw_0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_posttw_1"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_posttw_2"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_posttw_3"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_posttw_4"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_posttw_5"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_posttw_6"));
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s=Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s; 
                    }
                    this.radiop0.Visible = true;

                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // Three options stored by index, as for Post_TW. The selection handler maps index
                // 2 and anything above it to the third hint.
                case data.Company.KoreaPost://Korea Post : hint_compile_number
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_postkorea_0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_postkorea_1"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_postkorea_2"));

                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;
                    }
                    this.radiop0.Visible = true;

                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // Seven options stored by index. The selection handler's switch has one hint for
                // each of indices 0 to 6.
                case data.Company.TollPost://Tollpost : hint_compile_number
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_tollpost_0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_tollpost_1"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_tollpost_2"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_tollpost_3"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_tollpost_4"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_tollpost_5"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_tollpost_6"));
                     radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;
                    }
                    this.radiop0.Visible = true;

                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // A single free-text parameter with no choice list. arr[0] goes straight into
                // txtp0, and savePacket writes it back trimmed.
                case data.Company.CQHY://Bangladesh : p0: hint_compile_number_cqhy
                    this.hintTxtp0 = Locale.get("hint_compile_number_cqhy");
                    if (arr.Length > 0)
                    {
                        txtp0.Text = arr[0];
                    }
                    txtp0.Visible = true;
                    this.panelAppend.Controls.Add(this.txtp0);
                    break;
                // Two options stored by index. The parsed value must be 0 or 1, because only two
                // items exist.
                case data.Company.UCF://UCF : hint_compile_number
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ucf0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ucf1"));
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;
                    }
                    this.radiop0.Visible = true;

                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // Same two-option index layout as UCF, with its own two hints in the selection
                // handler.
                case data.Company.CFExpress://CF Express
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_cfexpress0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_cfexpress1"));
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;
                    }
                    this.radiop0.Visible = true;

                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // Same index-as-string layout. The selection handler has no branch for this
                // carrier, so its number hint stays the generic one.
                case data.Company.PostLithuania://Lithuania Post
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_PostLithuania0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_PostLithuania1"));
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;
                    }
                    this.radiop0.Visible = true;

                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // Five options stored by index. The selection handler has one hint for each of
                // indices 0 to 4.
                case data.Company.Gati://Gati
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_Gati0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_Gati1"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_Gati2"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_Gati3"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_Gati4"));
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;
                    }
                    this.radiop0.Visible = true;

                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // Two options stored by index, with no branch in the selection handler.
                case data.Company.SingaPost://Singpost
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_SingaPost0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_SingaPost1"));
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;
                    }
                    this.radiop0.Visible = true; 
                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // Only hintTxtp0 is set. No input is added to panelAppend, and savePacket has no
                // case for this carrier, so an empty Params array is saved.
                case data.Company.EZShip://Ezship
                    this.hintTxtp0 = Locale.get("hint_compile_number_ezship"); 
                    break;
                // Same date layout, parsing and number hint as DeutschePost.
                case data.Company.SEUR://date : hint_compile_number
                    this.hintNumber = Locale.get("hint_compile_number_deutschepost");
                    if (arr.Length > 0 && !arr[0].Equals(""))
                    {
                        datep0.Value = DateTime.ParseExact(arr[0], "ddMMyyyy", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        datep0.Value = DateTime.Now;
                    }
                    datep0.Visible = true;
                    this.panelAppend.Controls.Add(this.datep0);
                    break; 
                // Three carriers share a generic two-option layout that uses the generic number
                // and reference texts as both list items and hints.
                case data.Company.Purolator:
                case data.Company.UKMail:
                case data.Company.TransGroup:
                    this.hintNumber = Locale.get("hint_compile_number");
                    this.radiop0.Items.Add(Locale.get("hint_compile_number"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ref")); radiop0.SelectedIndex = 0;
                    if (arr.Length > 0 && arr[0].Equals("1"))
                    {
                        radiop0.SelectedIndex = 1;
                    }

                    this.radiop0.Visible = true; 
                    this.panelAppend.Controls.Add(this.radiop0);
                    break; 
                // Twelve options plus a date. arr[0] is the index, and arr[1] is an
                // eight-character ddMMyyyy date.
                case data.Company.PostItaly://Italy Post 
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ItalyPost0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ItalyPost1"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ItalyPost2"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ItalyPost3"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ItalyPost4"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ItalyPost5"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ItalyPost6"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ItalyPost7"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ItalyPost8"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ItalyPost9"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ItalyPost10"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ItalyPost11"));
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s=Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;

                        }
                    // Only an eight-character arr[1] is parsed. A missing element or one of
                    // another length shows the current date instead.
                    if (arr.Length > 1&& arr[1].Length==8)
                    {
                        datep0.Value = DateTime.ParseExact(arr[1], "ddMMyyyy", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        datep0.Value = DateTime.Now;
                    }
                    // The picker is shown only for indices 0 to 4, which are the indices
                    // savePacket writes a date for. A stored "7" hides it and a stored "2" shows
                    // it; the selection handler applies the same rule on later changes.
                    if (radiop0.SelectedIndex < 5)
                    {
                        datep0.Visible = true;
                    }
                    else
                    {
                        datep0.Visible = false;
                    }
                    this.radiop0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    // datep0 is parented even when hidden, so the selection handler can reveal it
                    // by toggling Visible alone.
                    this.panelAppend.Controls.Add(this.datep0);
                    break;
                // Two options stored by index. This carrier has no selection-handler branch.
                case data.Company.PostBelarus://Belarus Post 
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_PostBelarus0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_PostBelarus1"));
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;

                    }
                    this.radiop0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // Three options stored by index. The first two reuse the generic number and
                // reference texts, and the hint never changes on selection.
                case data.Company.PostBelgium://Belgium Nts 
                    this.radiop0.Items.Add(Locale.get("hint_compile_number")); 
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ref"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_PostBelgium2")); radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;
                    }
                    this.radiop0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    break;  
                // Four options plus free text. arr[0] is the index and arr[1] the txtp0 text, and
                // each is read only when present. hintTxtp0 is not set here; for this carrier only
                // the selection handler sets it, each option with its own text.
                case data.Company.CanPar://Canpar 
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_CanPar0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_CanPar1"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_CanPar2"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_CanPar3"));
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;
                    }
                    if (arr.Length > 1)
                    { 
                        txtp0.Text = arr[1]; 
                    }
                    this.radiop0.Visible = true;
                    txtp0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    this.panelAppend.Controls.Add(this.txtp0);
                    break;
                // Two carriers share one layout: a single free-text arr[0] in txtp0, hinted with
                // the tntpost zipcode text.
                case data.Company.APCOvernight://Tntpost.cn : p0::  hint_compile_number_tntpost_zipcode 
                case data.Company.Yodel:
                    this.hintTxtp0 = Locale.get("hint_compile_number_tntpost_zipcode");
                    if (arr.Length > 0)
                    {
                        txtp0.Text = arr[0];
                    }
                    txtp0.Visible = true;
                    this.panelAppend.Controls.Add(this.txtp0);
                    break;
                // Five options stored by index. No number hint is set, either here or in the
                // selection handler.
                case data.Company.Estes://Estes 
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_Estes0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_Estes1"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_Estes2"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_Estes3"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_Estes4"));
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;
                    }

                    this.radiop0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    break;  
                // Two options plus free text. arr[0] is the index, parsed, so only "0" or "1" fit
                // the two items, and arr[1] is the txtp0 text.
                case data.Company.Ensenda://Pilot 
                    this.hintNumber =Locale.get("hint_compile_number");
                    this.hintTxtp0 = Locale.get("hint_compile_number_tntpost_zipcode");
                    this.radiop0.Items.Add(Locale.get("hint_compile_number"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_ref")); radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;
                    }
                    if (arr.Length > 1)
                    {
                        txtp0.Text = arr[1];
                    }
                    this.radiop0.Visible = true;
                    txtp0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    this.panelAppend.Controls.Add(this.txtp0);
                    break; 
                // Three options. txtp0 is visible only for index 1 or 2, each with its own pair of
                // hints, and hidden for index 0. With an empty arr no branch runs, so txtp0 stays
                // hidden from initialize and the first option's number hint applies.
                case data.Company.Bartolini://Bartolini 
                    this.hintNumber =Locale.get("hint_compile_number_bartolini0");
                    this.hintTxtp0 = "";
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_bartolini0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_bartolini10"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_bartolini20"));   radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;
                        if (s == 1)
                        {
                            txtp0.Visible = true; this.hintTxtp0 = Locale.get("hint_compile_number_bartolini11"); this.hintNumber = Locale.get("hint_compile_number_bartolini10");
                        }
                        else if (s == 2)
                        {
                            txtp0.Visible = true; this.hintTxtp0 = Locale.get("hint_compile_number_bartolini21"); this.hintNumber = Locale.get("hint_compile_number_bartolini20");
                        }
                        else
                        {
                             txtp0.Visible = false;this.hintTxtp0 ="";this.hintNumber = Locale.get("hint_compile_number_bartolini0");
                        }
                    }
                    // The text is restored even while txtp0 stays hidden, so switching to index 1
                    // or 2 later reveals it with the stored value.
                    if (arr.Length > 1)
                    {
                        txtp0.Text = arr[1];
                    }
                    this.radiop0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    // txtp0 is always parented here, hidden or not, so the selection handler only
                    // has to toggle Visible.
                    this.panelAppend.Controls.Add(this.txtp0);
                    break;
                // Three options stored by index. The selection handler maps index 2 and above to
                // the third hint.
                case data.Company.CanadaPost://Canada Post
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_canadapost_0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_canadapost_1"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_canadapost_2"));
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;
                    }

                    this.radiop0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // Four options stored by index, with no selection-handler branch.
                case data.Company.PostIndonesia://Indonesia
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_PostIndonesia0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_PostIndonesia1"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_PostIndonesia2"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_PostIndonesia3"));
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;
                    }

                    this.radiop0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // Four options stored by index, with no selection-handler branch.
                case data.Company.PostQatar://Qatar
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_PostQatar0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_PostQatar1"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_PostQatar2"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_PostQatar3"));
                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;
                    }

                    this.radiop0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // Two options stored by index. savePacket handles this carrier together with Estes
                // and PostBelgium.
                case data.Company.KerryEas://Kerry eas
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_KerryEas0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_KerryEas1"));

                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;
                    }
                    this.radiop0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // Two options stored by index, with no selection-handler branch.
                case data.Company.PostGhana://Ghana
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_PostGhana0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_PostGhana1")); 

                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;
                    }
                    this.radiop0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    break;

                // Three options stored by index, with no selection-handler branch.
                case data.Company.PostPeru://Peru
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_PostPeru0"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_PostPeru1"));
                    this.radiop0.Items.Add(Locale.get("hint_compile_number_PostPeru2")); 

                    radiop0.SelectedIndex = 0;
                    if (arr.Length > 0)
                    {
                        int s = Int32.Parse(arr[0]);
                        radiop0.SelectedIndex = s;
                    }
                    this.radiop0.Visible = true;
                    this.panelAppend.Controls.Add(this.radiop0);
                    break;
                // Unlisted companies get no extra input and keep the generic number hint from
                // initialize.
                default:
                    break;
            }
            // Pairs with the SuspendLayout at the top. Every case ends in break, so this always
            // runs.
            this.panelAppend.ResumeLayout();
        }
       
        /// <summary>
        /// Validates the boxes, writes them into packet and rebuilds Params from the carrier
        /// inputs, then adds or updates the packet. It returns early, leaving the form open, when a
        /// required field is missing or the store call fails. Only a successful save reaches
        /// callBack and Close.
        /// </summary>
        private void savePacket()
        {
            // The note counts as empty when blank, equal to the hint text, or gray, and then takes
            // the trimmed number text. For example, a note left at its hint with number " 123 "
            // becomes "123".
            if (this.note.Text.Length == 0 || this.note.Text.Equals(Locale.get("hint_compile_note"))
                || this.note.ForeColor == System.Drawing.SystemColors.GrayText)
            {//如果为填写备注则使用number作为备注
                this.note.Text = this.number.Text.Trim();
            }
            // The number is required. A gray box still shows hintNumber, so it is rejected like a
            // blank one, and the method stops before any packet field is written.
            if (this.number.Text.Trim().Length == 0 || this.number.ForeColor == System.Drawing.SystemColors.GrayText)
            {
                AlertFactory.createInfoAlert(Locale.get("message_packetcompile_plzfillallfields"), 1500);
                return;
            }

            // A gray txtp0 is still its hint, so the carrier checks below take it as empty.
            string p0 = (this.txtp0.ForeColor == System.Drawing.SystemColors.GrayText) ? "" : this.txtp0.Text;

            // The number is stored untrimmed, unlike the copy taken into the note above.
            this.packet.Note = this.note.Text;
            this.packet.Number = this.number.Text;
            this.packet.LoadEvent = this.loadEvent.Checked;
            // Starts as an empty array, which is what companies without a case below end up
            // saving.
            string[] arr= new string[0];
 
            // Each case must write the same element layout that the matching case in switchCompany
            // reads back.
            switch (this.packet.Company)
            {
                // arr[0] is "0" or "1" from the list, and arr[1] is the trimmed txtp0 text. The
                // text is required, so a blank or gray txtp0 shows the fill-all-fields alert and
                // aborts the save.
                case data.Company.AppleStore://Apple
                    arr = new string[2];
                    if (this.radiop0.SelectedIndex == 0)
                    {
                        arr[0] = "0";
                    }
                    else
                    {
                        arr[0] = "1";
                    }
                    arr[1] = p0.Trim();
                    if (arr[1].Length == 0)
                    {
                        AlertFactory.createInfoAlert(Locale.get("message_packetcompile_plzfillallfields"), 1500);
                        return;
                    }
                    break;
                // Any index other than 0 is written as "1". This matches the load side, which only
                // tests for "1".
                case data.Company.DHL://Dhl
                case data.Company.DHL_USA:
                case data.Company.DHL_CHINA:
                case data.Company.DHL_HONGKONG:
                case data.Company.DHL_Japan:
                case data.Company.DHL_NETHERLAND:
                case data.Company.DHL_Norway:
                case data.Company.DHL_RUSSIA:
                case data.Company.DHL_TAIWAN:
                case data.Company.DHL_Canada:
                case data.Company.DHL_Portuguese:
                case data.Company.DHL_Spain:
                case data.Company.DHL_Italy:
                case data.Company.DHL_France:
                    arr = new string[1];
                    if (this.radiop0.SelectedIndex == 0)
                    {
                        arr[0] = "0";
                    }
                    else
                    {
                        arr[0] = "1";
                    }
                    break;
                // Same "0"/"1" encoding as DHL.
                case data.Company.UPS://Ups
                    arr = new string[1];
                    if (this.radiop0.SelectedIndex == 0)
                    {
                        arr[0] = "0";
                    }
                    else
                    {
                        arr[0] = "1";
                    }
                    break;
                case data.Company.TNT://Tnt
                    arr = new string[1];
                    if (this.radiop0.SelectedIndex == 0)
                    {
                        arr[0] = "0";
                    }
                    else
                    {
                        arr[0] = "1";
                    }
                    break;
                case data.Company.HERMES://Hermes
                    arr = new string[1];
                    if (this.radiop0.SelectedIndex == 0)
                    {
                        arr[0] = "0";
                    }
                    else
                    {
                        arr[0] = "1";
                    }
                    break;
                // Formats the picker value with the ddMMyyyy pattern that switchCompany parses
                // back, which gives eight characters.
                case data.Company.DeutschePost://Deutsche Post
                    arr = new string[1];
                    arr[0] = this.datep0.Value.ToString("ddMMyyyy");
                    if (arr[0].Length == 0)
                    {
                        AlertFactory.createInfoAlert(Locale.get("message_packetcompile_plzfillallfields"), 1500);
                        return;
                    }
                    break;
                // The check box state becomes "1" or "0", which the EMSChina load case reads back.
                case data.Company.EMSChina://Ems
                    arr = new string[1];
                    if (this.checkp0.Checked)
                    {
                        arr[0] = "1";
                    }
                    else
                    {
                        arr[0] = "0";
                    }
                    break;
                // Stores the index itself, for example "2" for the third option, because this
                // carrier has four options.
                case data.Company.DHL_SWISS://Dhl swiss
                    arr = new string[1];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    break;
                case data.Company.JIAYI://jiayi
                    arr = new string[1];
                    if (this.radiop0.SelectedIndex == 0)
                    {
                        arr[0] = "0";
                    }
                    else
                    {
                        arr[0] = "1";
                    }
                    break;
                // Two elements: the index and the trimmed txtp0 text. The text is required only
                // when index 0 is selected; with index 1 an empty second element is saved.
                case data.Company.TNT_Post://Tntpost
                    arr = new string[2];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    arr[1] = p0.Trim();
                    if (arr[1].Length == 0 && arr[0].Equals("0"))
                    {
                        AlertFactory.createInfoAlert(Locale.get("message_packetcompile_plzfillallfields"), 1500);
                        return;
                    }
                   
                    break;
                // Stores the index of the three options as a decimal string.
                case data.Company.CanadaPost://Canada Post
                    arr = new string[1];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    break;
                case data.Company.TJoin://Tjoin
                    arr = new string[1];
                    if (this.radiop0.SelectedIndex == 0)
                    {
                        arr[0] = "0";
                    }
                    else
                    {
                        arr[0] = "1";
                    }
                    break; 
                case data.Company.TCat://Tcat
                    arr = new string[1];
                    if (this.radiop0.SelectedIndex == 0)
                    {
                        arr[0] = "0";
                    }
                    else
                    {
                        arr[0] = "1";
                    }
                    break; 
                // The index is stored as text, for example "4" for the fifth of seven entries.
                case data.Company.Post_TW://Posttw
                    arr = new string[1];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    break;
                case data.Company.KoreaPost://Korea Post
                    arr = new string[1];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    break;
                case data.Company.TollPost://Tollpost
                    arr = new string[1];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    break;
                // A single trimmed text parameter, which is required.
                case data.Company.CQHY://Bangladesh
                    arr = new string[1];
                    arr[0] = p0.Trim();
                    if (arr[0].Length == 0)
                    {
                        AlertFactory.createInfoAlert(Locale.get("message_packetcompile_plzfillallfields"), 1500);
                        return;
                    }
                   
                    break;
                case data.Company.UCF://UCF
                    arr = new string[1];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    break;  
                case data.Company.CFExpress://CF Express
                    arr = new string[1];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    break;
                case data.Company.PostLithuania://Lithuania Post
                    arr = new string[1];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    break;
                case data.Company.Gati://Gati
                    arr = new string[1];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    break;
                case data.Company.SingaPost://Singpost
                    arr = new string[1];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    break;
                // Same date encoding as DeutschePost.
                case data.Company.SEUR://date
                    arr = new string[1];
                    arr[0] = this.datep0.Value.ToString("ddMMyyyy");
                    if (arr[0].Length == 0)
                    {
                        AlertFactory.createInfoAlert(Locale.get("message_packetcompile_plzfillallfields"), 1500);
                        return;
                    }
                    break;
                case data.Company.Purolator:
                case data.Company.UKMail:
                case data.Company.TransGroup:
                    arr = new string[1];
                    if (this.radiop0.SelectedIndex == 0)
                    {
                        arr[0] = "0";
                    }
                    else
                    {
                        arr[0] = "1";
                    }
                    break;
                // Indices 0 to 4 save the index and the date as two elements. Indices 5 to 11 save
                // only the index, matching the hidden picker; index 6, for example, gives a
                // one-element array with "6".
                case data.Company.PostItaly://Italy Post
                    if (this.radiop0.SelectedIndex < 5)
                    {
                        arr = new string[2];
                        arr[0] = this.radiop0.SelectedIndex.ToString();
                        arr[1] = this.datep0.Value.ToString("ddMMyyyy");
                        if (arr[1].Length == 0)
                        {
                            AlertFactory.createInfoAlert(Locale.get("message_packetcompile_plzfillallfields"), 1500);
                            return;
                        }
                    }
                    else
                    {
                        arr = new string[1];
                        arr[0] = this.radiop0.SelectedIndex.ToString();
                    }
                    break;
                // The index plus the untrimmed p0, which is empty while txtp0 still shows its
                // hint. Nothing is required for this carrier.
                case data.Company.CanPar://Canpar
                    arr = new string[2];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    arr[1] = p0;
                    break;
                // The untrimmed text is required here. Whitespace-only text passes this length
                // check, while AppleStore and CQHY trim before checking.
                case data.Company.APCOvernight://Tntpost.cn
                    arr = new string[1];
                    arr[0] = p0;
                    if (arr[0].Length == 0)
                    {
                        AlertFactory.createInfoAlert(Locale.get("message_packetcompile_plzfillallfields"), 1500);
                        return;
                    }
                    break;
                // Three carriers save only the selected index.
                case data.Company.Estes:
                case data.Company.PostBelgium:
                case data.Company.KerryEas://Kerry
                    arr = new string[1];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    break;
                // Same two-element layout as CanPar: the index and the untrimmed p0.
                case data.Company.Ensenda://Pilot
                    arr = new string[2];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    arr[1] = p0;
                    break;
                // Always two elements, even when index 0 hides txtp0. arr[1] is then whatever
                // non-gray text txtp0 still holds.
                case data.Company.Bartolini://Bartolini
                    arr = new string[2];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    arr[1] = p0;
                    break; 
                // Saved apart from APCOvernight but with the same single required, untrimmed text
                // element.
                case data.Company.Yodel://Bhutan
                    arr = new string[1];
                    arr[0] = p0;
                    if (arr[0].Length == 0)
                    {
                        AlertFactory.createInfoAlert(Locale.get("message_packetcompile_plzfillallfields"), 1500);
                        return;
                    }
                    break;
                case data.Company.PostIndonesia://Indonesia
                    arr = new string[1];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    break;
                case data.Company.PostQatar://Qatar
                    arr = new string[1];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    break;
                case data.Company.PostGhana://Ghana
                    arr = new string[1];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    break;
                case data.Company.PostPeru://Peru
                    arr = new string[1];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    break;
                case data.Company.PostBelarus://Belarus
                    arr = new string[1];
                    arr[0] = this.radiop0.SelectedIndex.ToString();
                    break;
            }
            // Params is replaced with the new array even when it is empty.
            this.packet.Params = arr;
            // RsId 0 marks an unsaved packet, which is added; any other value is updated in place.
            if (this.packet.RsId == 0)
            {
                // addPacket returns the new id, and only a positive id counts as success. The id
                // is written back, so a second save of this packet updates it instead of adding it
                // again.
                int newid = PacketHelper.addPacket(this.packet);
                if (newid > 0)
                {
                    this.packet.RsId = newid;
                    AlertFactory.createInfoAlert(Locale.get("message_packetcompile_hassavedpacket"), 1000);
                }
                else
                {
                    // On failure the form stays open with the edited values, so the user can
                    // retry.
                    AlertFactory.createInfoAlert(Locale.get("message_packetcompile_failedtosavepacket"), 1000);
                    return;
                }
            }else if (PacketHelper.updatePacket(this.packet))
            {
                AlertFactory.createInfoAlert(Locale.get("message_packetcompile_hassavedpacket"), 1000); 
            }else
            {
                AlertFactory.createInfoAlert(Locale.get("message_packetcompile_failedtosavepacket"), 1000); 
                return;
            }
            // Reached only after a successful add or update. callBack casts Owner to PacketList,
            // so the form must have been shown with a PacketList owner.
            this.callBack();

            this.Close(); 
        }

        #region Event
        /// <summary>
        /// Runs when the choice list's selection changes and recomputes the hint texts for the new
        /// index, per company. A box's text is replaced only while it is gray, so typed input is
        /// never overwritten; setting gray again keeps the marker in place. Companies without a
        /// branch get no hint change.
        /// </summary>
        private void radiop0_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.packet.Company == data.Company.AppleStore)
            {
                // For this carrier only txtp0's hint changes: index 0 uses the zip text, and any
                // other index uses the email text.
                if (this.radiop0.SelectedIndex == 0)
                {
                    this.hintTxtp0 = Locale.get("hint_compile_p0_apple_zip");   
                }
                else
                {
                    this.hintTxtp0 = Locale.get("hint_compile_p0_apple_email");
                }
                // Only a gray txtp0 is rewritten, so a value the user typed survives switching
                // options.
                if (this.txtp0.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.txtp0.Text = hintTxtp0;
                    this.txtp0.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
            else if (this.packet.Company == data.Company.TNT)//tnt
            {
                // Index 0 restores the TNT number hint, and any other index uses the TNT reference
                // hint, matching the two list items.
                if (this.radiop0.SelectedIndex == 0)
                {
                    this.hintNumber = Locale.get("hint_compile_number_tnt");
                }
                else
                {
                    this.hintNumber = Locale.get("hint_compile_number_tnt_ref");
                }
                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
            else if (this.packet.Company == data.Company.HERMES)//Hermes
            {
                // Index 0 uses the Hermes number hint; any other index uses the receipt hint.
                if (this.radiop0.SelectedIndex == 0)
                {
                    this.hintNumber = Locale.get("hint_compile_number_hermes");
                }
                else
                {
                    this.hintNumber = Locale.get("hint_compile_number_hermes_receipt");
                }
                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
            else if (this.packet.Company == data.Company.JIAYI)//jiayi
            {
                // Same two-way hint switch, using the jiayi texts.
                if (this.radiop0.SelectedIndex == 0)
                {
                    this.hintNumber = Locale.get("hint_compile_number_jiayi");
                }
                else
                {
                    this.hintNumber = Locale.get("hint_compile_number_jiayi_refer");
                }
                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
            else if (this.packet.Company == data.Company.TJoin)//Tjoin
            {
                // Same two-way hint switch, using the tjoin texts.
                if (this.radiop0.SelectedIndex == 0)
                {
                    this.hintNumber = Locale.get("hint_compile_number_tjoin");
                }
                else
                {
                    this.hintNumber = Locale.get("hint_compile_number_tjoin_refer");
                }
                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
            else if (this.packet.Company == data.Company.TCat)//Tcat
            {
                // Same two-way hint switch, using the tcat texts.
                if (this.radiop0.SelectedIndex == 0)
                {
                    this.hintNumber = Locale.get("hint_compile_number_tcat");
                }
                else
                {
                    this.hintNumber = Locale.get("hint_compile_number_tcat_int");
                }
                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
            else if (this.packet.Company == data.Company.UPS)//UPS
            {
                // Index 1 uses the generic reference hint, the same text as the second list item.
                if (this.radiop0.SelectedIndex == 0)
                {
                    this.hintNumber = Locale.get("hint_compile_number_ups");
                }
                else
                {
                    this.hintNumber = Locale.get("hint_compile_number_ref");
                }
                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
            else if (this.packet.Company == data.Company.DHL_USA
                || this.packet.Company == data.Company.DHL_CHINA
                || this.packet.Company == data.Company.DHL_HONGKONG
                || this.packet.Company == data.Company.DHL_Japan
                || this.packet.Company == data.Company.DHL_NETHERLAND
                || this.packet.Company == data.Company.DHL_Norway
                || this.packet.Company == data.Company.DHL_RUSSIA
                || this.packet.Company == data.Company.DHL_TAIWAN

                || this.packet.Company == data.Company.DHL_Canada
                || this.packet.Company == data.Company.DHL_Portuguese
                || this.packet.Company == data.Company.DHL_Spain
                || this.packet.Company == data.Company.DHL_Italy
                || this.packet.Company == data.Company.DHL_France
                || this.packet.Company == data.Company.DHL)
            {
                // All DHL variants share this branch. DHL_SWISS has its own branch below because
                // it has four options.
                if (this.radiop0.SelectedIndex == 0)
                {
                    this.hintNumber = Locale.get("hint_compile_number_dhl");
                }
                else
                {
                    this.hintNumber = Locale.get("hint_compile_number_ref");
                }
                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
            else if (this.packet.Company == data.Company.DHL_SWISS)//Dhl swiss
            {
                // The four indices map one-to-one to hint strings built the same way as the list
                // items in switchCompany. Any other index leaves hintNumber unchanged.
                int type = this.radiop0.SelectedIndex;
                switch (type)
                {
                    case 0:
                        this.hintNumber = Locale.get("hint_compile_number_dhl")+" "+Locale.get("hint_compile_number_dhl_swiss0");
                        break;
                    case 1:
                        this.hintNumber = Locale.get("hint_compile_number_ref")+" "+Locale.get("hint_compile_number_dhl_swiss0");
                        break;
                    case 2:
                        this.hintNumber = Locale.get("hint_compile_number_dhl_swiss1");
                        break;
                    case 3:
                        this.hintNumber = Locale.get("hint_compile_number_dhl_swiss2");
                        break;
                }

                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
            else if (this.packet.Company == data.Company.CanadaPost)//Canada Post
            {
                // Index 2, and anything beyond it, falls to the third hint.
                if (this.radiop0.SelectedIndex == 0)
                {
                    this.hintNumber = Locale.get("hint_compile_number_canadapost_0");
                }
                else if (this.radiop0.SelectedIndex == 1)
                {
                    this.hintNumber = Locale.get("hint_compile_number_canadapost_1");
                }
                else
                {
                    this.hintNumber = Locale.get("hint_compile_number_canadapost_2");
                }
                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
             }
            else if (this.packet.Company == data.Company.KoreaPost)//Korea Post
            {
                // Same three-way mapping as CanadaPost, using the postkorea texts.
                if (this.radiop0.SelectedIndex == 0)
                {
                    this.hintNumber = Locale.get("hint_compile_number_postkorea_0");
                }
                else if (this.radiop0.SelectedIndex == 1)
                {
                    this.hintNumber = Locale.get("hint_compile_number_postkorea_1");
                }
                else
                {
                    this.hintNumber = Locale.get("hint_compile_number_postkorea_2");
                }
                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
            else if (this.packet.Company == data.Company.Post_TW)//Posttw
            {
                // Indices 0 to 6 match the seven list items. Any index outside that range leaves
                // hintNumber unchanged.
                int type = this.radiop0.SelectedIndex;
                switch (type)
                {
                    case 0:
                        this.hintNumber = Locale.get("hint_compile_number_posttw_0");
                        break;
                    case 1:
                        this.hintNumber = Locale.get("hint_compile_number_posttw_1");
                        break;
                    case 2:
                        this.hintNumber = Locale.get("hint_compile_number_posttw_2");
                        break;
                    case 3:
                        this.hintNumber = Locale.get("hint_compile_number_posttw_3");
                        break;
                    case 4:
                        this.hintNumber = Locale.get("hint_compile_number_posttw_4");
                        break;
                    case 5:
                        this.hintNumber = Locale.get("hint_compile_number_posttw_5");
                        break;
                    case 6:
                        this.hintNumber = Locale.get("hint_compile_number_posttw_6");
                        break;

                }
             
                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
            else if (this.packet.Company == data.Company.TollPost)//Tollpost
            {
                // Indices 0 to 6 match the seven Tollpost list items.
                int type = this.radiop0.SelectedIndex;
                switch (type)
                {
                    case 0:
                        this.hintNumber = Locale.get("hint_compile_number_tollpost_0");
                        break;
                    case 1:
                        this.hintNumber = Locale.get("hint_compile_number_tollpost_1");
                        break;
                    case 2:
                        this.hintNumber = Locale.get("hint_compile_number_tollpost_2");
                        break;
                    case 3:
                        this.hintNumber = Locale.get("hint_compile_number_tollpost_3");
                        break;
                    case 4:
                        this.hintNumber = Locale.get("hint_compile_number_tollpost_4");
                        break;
                    case 5:
                        this.hintNumber = Locale.get("hint_compile_number_tollpost_5");
                        break;
                    case 6:
                        this.hintNumber = Locale.get("hint_compile_number_tollpost_6");
                        break;

                }

                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
            else if (this.packet.Company == data.Company.UCF)//UCF
            {
                // Two options, each with its own number hint.
                int type = this.radiop0.SelectedIndex;
                switch (type)
                {
                    case 0:
                        this.hintNumber = Locale.get("hint_compile_number_ucf0");
                        break;
                    case 1:
                        this.hintNumber = Locale.get("hint_compile_number_ucf1");
                        break;
                }

                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
            else if (this.packet.Company == data.Company.CFExpress)//CF Express
            {
                // Two options, each with its own number hint.
                int type = this.radiop0.SelectedIndex;
                switch (type)
                {
                    case 0:
                        this.hintNumber = Locale.get("hint_compile_number_cfexpress0");
                        break;
                    case 1:
                        this.hintNumber = Locale.get("hint_compile_number_cfexpress1");
                        break;
                }

                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
            else if (this.packet.Company == data.Company.Gati)//Gati
            {
                // Indices 0 to 4 match the five Gati list items.
                int type = this.radiop0.SelectedIndex;
                switch (type)
                {
                    case 0:
                        this.hintNumber = Locale.get("hint_compile_number_Gati0");
                        break;
                    case 1:
                        this.hintNumber = Locale.get("hint_compile_number_Gati1");
                        break;
                    case 2:
                        this.hintNumber = Locale.get("hint_compile_number_Gati2");
                        break;
                    case 3:
                        this.hintNumber = Locale.get("hint_compile_number_Gati3");
                        break;
                    case 4:
                        this.hintNumber = Locale.get("hint_compile_number_Gati4");
                        break;
                }

                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
            else if (this.packet.Company == data.Company.Purolator
                || this.packet.Company == data.Company.UKMail
                || this.packet.Company == data.Company.TransGroup)
            {
                // These three carriers share the generic number and reference hints.
                if (this.radiop0.SelectedIndex == 0)
                {
                    this.hintNumber = Locale.get("hint_compile_number");
                }
                else
                {
                    this.hintNumber = Locale.get("hint_compile_number_ref");
                }
                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
            else if (this.packet.Company == data.Company.PostItaly)//Italy Post
            {
                // Only toggles the date's visibility, using the same below-5 rule as switchCompany
                // and savePacket; no hints change.
                if (this.radiop0.SelectedIndex < 5)
                {
                    this.datep0.Visible = true;
                }
                else
                {
                    this.datep0.Visible = false;
                }
            }
            else if (this.packet.Company == data.Company.CanPar)//Canpar
            {
                // Indices 0 and 1 pair the generic number hint with their own txtp0 hint, while
                // indices 2 and 3 use the reference number hint. Both boxes are then refreshed if
                // still gray.
                if (this.radiop0.SelectedIndex == 0)
                {
                    this.hintNumber = Locale.get("hint_compile_number");
                    this.hintTxtp0 = Locale.get("hint_compile_number_CanPar0");
                }
                else if (this.radiop0.SelectedIndex == 1)
                {
                    this.hintNumber = Locale.get("hint_compile_number");
                    this.hintTxtp0 = Locale.get("hint_compile_number_CanPar1");
                }
                else if (this.radiop0.SelectedIndex == 2)
                {
                    this.hintNumber = Locale.get("hint_compile_number_ref");
                    this.hintTxtp0 = Locale.get("hint_compile_number_CanPar2");
                }
                else if (this.radiop0.SelectedIndex == 3)
                {
                    this.hintNumber = Locale.get("hint_compile_number_ref");
                    this.hintTxtp0 = Locale.get("hint_compile_number_CanPar3");
                }
                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
                if (this.txtp0.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.txtp0.Text = hintTxtp0;
                    this.txtp0.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
            else if (this.packet.Company == data.Company.Ensenda)//Pilot
            {
                // Index 0 uses the generic number hint; any other index uses the reference hint.
                if (this.radiop0.SelectedIndex == 0)
                {
                    this.hintNumber = Locale.get("hint_compile_number");
                }
                else 
                {
                    this.hintNumber = Locale.get("hint_compile_number_ref");
                }
                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
            else if (this.packet.Company == data.Company.Bartolini)//Bartolini
            {
                // Shows txtp0 for index 1 or 2 with matching hints and hides it for index 0. A
                // gray txtp0 then shows the new hint, which is empty text for index 0.
                if (this.radiop0.SelectedIndex == 1)
                {
                    this.txtp0.Visible = true; this.hintTxtp0 = Locale.get("hint_compile_number_bartolini11"); this.hintNumber = Locale.get("hint_compile_number_bartolini10");
                }
                else if (this.radiop0.SelectedIndex == 2)
                {
                    txtp0.Visible = true; this.hintTxtp0 = Locale.get("hint_compile_number_bartolini21"); this.hintNumber = Locale.get("hint_compile_number_bartolini20");
                }
                else
                {
                    txtp0.Visible = false; this.hintNumber = Locale.get("hint_compile_number_bartolini0");this.hintTxtp0 = "";
                }
                if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.number.Text = hintNumber;
                    this.number.ForeColor = System.Drawing.SystemColors.GrayText;
                }
                if (this.txtp0.ForeColor == System.Drawing.SystemColors.GrayText)
                {
                    this.txtp0.Text = hintTxtp0;
                    this.txtp0.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
        }
        #endregion
     
        /// <summary>
        /// 回调父窗口,刷新列表并同步包裹
        /// </summary>
        private void callBack()
        {
            ((PacketList)this.Owner).fillList(false);
            ((PacketList)this.Owner).synchronize(this.packet);
        }
       
        /// <summary>
        ///  设置参数文本
        /// </summary>
        /// <param name="datestr"></param>
        public void updateDate(string datestr)
        {
            // Writes the text without changing ForeColor. If txtp0 is still gray, savePacket reads
            // it as empty, so the text only counts once txtp0 has left its hint state.
            this.txtp0.Text = datestr;
        }

        private void PacketCompile_Load(object sender, EventArgs e)
        {
        } 

        #region button event
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemSave_Click(object sender, EventArgs e)
        {
           // Same path as btnSave; savePacket decides whether the form closes.
           this.savePacket();
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            // Asks only when checkContentChanged reports edits. Yes calls savePacket, which leaves
            // the form open if validation or the store call fails; No closes without saving.
            if (this.checkContentChanged())
            {
                DialogResult rst = MessageBox.Show(
                    Locale.get("message_packetcompile_askquitandsave"),
                    "",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (rst == DialogResult.Yes)
                {
                    this.savePacket();
                }
                else
                {
                    this.Close();
                }
            }
            else
            {
                this.Close();
            } 
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.savePacket();
        }
        /// <summary>
        /// Same logic as menuItemCancel_Click, so changes to one must be made in both.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (this.checkContentChanged())
            {
                DialogResult rst = MessageBox.Show(
                    Locale.get("message_packetcompile_askquitandsave"),
                    "",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (rst == DialogResult.Yes)
                {
                    this.savePacket();
                }
                else
                {
                    this.Close();
                }
            }
            else
            {
                this.Close();
            } 
        }
        #endregion

        /// <summary>
        /// 检查内容是否已修改
        /// </summary>
        /// <returns></returns>
        private bool checkContentChanged()
        {
            // For a new packet, only real, non-blank input in the note or number counts as a
            // change; loadEvent and the carrier inputs are not checked.
            if (this.packet.RsId == 0)
            {
                if (
                    (this.note.Text.Trim().Length > 0 && this.note.ForeColor != System.Drawing.SystemColors.GrayText)
                    || (this.number.Text.Trim().Length > 0 && this.number.ForeColor != System.Drawing.SystemColors.GrayText)
                    )
                {//add == gray
                    return true;
                }
            }
            else
            {
                // noteorg, numberorg and loadeventorg are only set for stored packets, which is
                // why only this branch reads them.
                // A gray note is the hint, so it counts as the empty note it stands for.
                if (!(this.note.ForeColor == System.Drawing.SystemColors.GrayText ? "" : this.note.Text).Equals(this.noteorg) || !this.number.Text.Equals(this.numberorg)||this.loadeventorg!=this.loadEvent.Checked)
                {
                    // Carrier inputs are not compared here either, so changing only them closes
                    // the form without asking.
                    return true;
                }
            }
            return false;
        }
        #region textbox event
        /// <summary>
        /// Generic form of the LostFocus handlers: a blank box, including one with only whitespace,
        /// gets msg in gray.
        /// </summary>
        public void hintFO(System.Windows.Forms.TextBox tb, string msg)
        {
            if (tb.Text.Trim().Equals(""))
            {
                tb.Text = msg;
                tb.ForeColor = System.Drawing.SystemColors.GrayText;
            }
        }
        /// <summary>
        /// Generic form of the GotFocus handlers: a gray box is cleared and switched to WindowText,
        /// so whatever is typed next counts as input.
        /// </summary>
        public void hintFI(System.Windows.Forms.TextBox tb)
        {
            if (tb.ForeColor == System.Drawing.SystemColors.GrayText)
            {
                tb.Text = "";
                tb.ForeColor = System.Drawing.SystemColors.WindowText;
            }
        }
        
        /// <summary>
        /// Clears the hint on entry. Switching ForeColor away from gray is what later tells
        /// savePacket and checkContentChanged that the note is real input.
        /// </summary>
        private void note_GotFocus(object sender, EventArgs e)
        {
            if (this.note.ForeColor == System.Drawing.SystemColors.GrayText)
            {
                this.note.Text = "";
                this.note.ForeColor = System.Drawing.SystemColors.WindowText;
            }
        }

        /// <summary>
        /// Restores the note hint when the box is left blank. The hint is fetched from Locale each
        /// time, not kept in a field.
        /// </summary>
        private void note_LostFocus(object sender, EventArgs e)
        {
            if (this.note.Text.Trim().Equals(""))
            {
                this.note.Text = Locale.get("hint_compile_note");
                this.note.ForeColor = System.Drawing.SystemColors.GrayText;
            }
        }
        
        /// <summary>
        /// Same entry rule for the number box.
        /// </summary>
        private void number_GotFocus(object sender, EventArgs e)
        {
            if (this.number.ForeColor == System.Drawing.SystemColors.GrayText)
            {
                this.number.Text = "";
                this.number.ForeColor = System.Drawing.SystemColors.WindowText;
            }
        }

        /// <summary>
        /// Uses the current hintNumber, so after a selection change the restored hint matches the
        /// chosen option.
        /// </summary>
        private void number_LostFocus(object sender, EventArgs e)
        {
            if (this.number.Text.Trim().Equals(""))
            { 
                this.number.Text = hintNumber;
                this.number.ForeColor = System.Drawing.SystemColors.GrayText;
            }
        }
        
        /// <summary>
        /// Same entry rule for txtp0.
        /// </summary>
        private void txtp0_GotFocus(object sender, EventArgs e)
        {
            if (this.txtp0.ForeColor == System.Drawing.SystemColors.GrayText)
            {
                this.txtp0.Text = "";
                this.txtp0.ForeColor = System.Drawing.SystemColors.WindowText;
            }
        }

        /// <summary>
        /// Restores the current hintTxtp0, which may be empty text for carriers or options without
        /// one.
        /// </summary>
        private void txtp0_LostFocus(object sender, EventArgs e)
        {
            if (this.txtp0.Text.Trim().Equals(""))
            {
                this.txtp0.Text = hintTxtp0;
                this.txtp0.ForeColor = System.Drawing.SystemColors.GrayText;
            }
        }
        #endregion

        private void buttonCalendar_Click(object sender, EventArgs e)
        {
            int company = this.packet.Company;
        }
        /// <summary>
        /// Both branches end with panelAdv hidden. Only an unregistered install whose primary
        /// screen is taller than 320 pixels also gets a panel height of 80.
        /// </summary>
        private void adv()
        {
            if (!CommonFunc.isRegister())
            {
                // Failures of the screen query are caught and written to the console, so they
                // cannot stop initialize.
                try
                {
                    if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height > 320)
                    {
                        this.panelAdv.Height = 80;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                this.panelAdv.Visible = false;
            }
            else
            {
                this.panelAdv.Visible = false;
            }
        }


        private void btnBarcodeNote_Click(object sender, EventArgs e)
        {

        }

        private void btnBarcodeNumber_Click(object sender, EventArgs e)
        {

        }

 
    }
}
