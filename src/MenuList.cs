/*
 * Offers six actions on one shipment record: detail, update, edit, open in browser, delete and
 * delete all. initialize stores the packet and the localized labels, and the Load handler turns
 * those labels into touch-list items, so initialize must be called before the form first loads. A
 * tap dispatches on the row index, and the update and delete actions cast Owner to PacketList, so
 * the form must be owned by one.
 */
using System;
using System.Windows.Forms;
using Mitetia.data;
using Mitetia.utils;
using mirabyte.Mobile.TouchControls;

namespace Mitetia
{
    /// <summary>
    /// 物流操作菜单窗口
    /// 专门用来处理对物流进行详细、编辑、更新、删除、打开IE查看等操作
    /// </summary>
    public partial class MenuList : Form
    {
        /// <summary>
        /// This is the record the actions apply to; initialize sets it, and every item handler
        /// except delete-all reads it.
        /// </summary>
        Packet packet;
        private string[] menunames = new string[0];

        /// <summary>
        /// 实例化MenuList实例
        /// </summary>
        public MenuList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 指定该窗口使用到的必要参数
        /// </summary>
        /// <param name="note">窗口标题</param>
        /// <param name="packet_">要操作的物流信息</param>
        public void initialize(string note, Packet packet_)
        {
            packet = packet_;
            this.Text = note;
            menuItemBack.Text = Locale.get("cmd_back");
            // The order matters: each position here is the SelectedIndex case handled in
            // list_ItemClick, so position 3, for example, opens the browser.
            menunames = new string[6];
            menunames[0] = Locale.get("cmd_detail");
            menunames[1] = Locale.get("cmd_update");
            menunames[2] = Locale.get("cmd_edit");
            menunames[3] = Locale.get("cmd_checkinbrowser");
            menunames[4] = Locale.get("cmd_delete");
            menunames[5] = Locale.get("cmd_deleteall");
        }

        private void MenuList_Load(object sender, EventArgs e)
        {
            // On VGA screens rows grow from 50 to 100 pixels, and the arrow comes from the VGA
            // resource set.
            if (PacketList.isVGA)
            {
                list.ItemHeight = 100;
            }
            for (int i = 0, n = menunames.Length; i < n; i++)
            {
                TouchListBox.TouchListItem item = new TouchListBox.TouchListItem();
                item.Text = menunames[i];
                // Icons are given as resource names, resolved against this form's own assembly.
                item.ResourceAssembly = this.GetType().Assembly;
                item.ItemIcon = "Mitetia.Properties.Resources.none";
                item.ShowItemIcon = true;
                if (PacketList.isVGA)
                {
                    item.CategoryIcon = "Mitetia.Properties.ResourcesVGA.arrow";
                }
                else
                {
                    item.CategoryIcon = "Mitetia.Properties.Resources.arrow";
                }
                item.ShowCategoryIcon = true;
                list.Items.Add(item);
            }
        }
        private void list_ItemClick(object sender, int SelectedIndex)
        {
            switch (SelectedIndex)
            {
                case 0:
                    {
                        this.Hide();
                        // A fresh PacketInfo replaces any previous one in the shared UI slot and
                        // is filled from the packet before Show.
                        UI.packetinfo = null;
                        UI.packetinfo = new PacketInfo();
                        UI.packetinfo.initialize(this.packet);
                        UI.packetinfo.Show();
                    }
                    break;
                case 1:
                    {
                        this.Hide();
                        ((PacketList)this.Owner).synchronize(packet);
                    }
                    break;
                case 2:
                    {
                        this.Hide();
                        UI.compile = null;
                        // The edit form is owned by the shared packet list, not by this menu.
                        UI.compile = new PacketCompile();
                        UI.compile.initialize(this.packet);
                        UI.compile.Owner = UI.packetlist;
                        UI.compile.Show();
                    }
                    break;
                case 3:
                    {
                        try
                        {
                            this.Hide();
                            // An empty NativeUrl skips the launch, although the menu is still
                            // hidden. Any exception is shown as a warning instead of propagating.
                            if (!packet.NativeUrl.Equals(""))
                            {
                                System.Diagnostics.Process.Start("IEXPLORE.EXE", packet.NativeUrl);
                            }
                        }
                        catch (Exception ee)
                        {
                            AlertFactory.createWarningAlert(ee.Message);
                        }
                    }
                    break;
                case 4:
                    {
                        // Deletion asks for confirmation, with the packet's note in the message;
                        // on Cancel nothing changes and the menu stays visible.
                        DialogResult result = MessageBox.Show(Locale.get("message_packetlist_asktodelete", new string[] { packet.Note }),
                            "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.OK)
                        {
                            // After the delete the menu hides and the owner list is refilled.
                            utils.PacketHelper.deletePacket(packet);
                            this.Hide();
                            ((PacketList)this.Owner).fillList(false);
                        }
                    }
                    break;
                case 5:
                    {
                        DialogResult result = MessageBox.Show(Locale.get("message_packetlist_asktodeleteall"),
                            "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.OK)
                        {
                            // This follows the same confirm, hide and refresh flow, but calls the
                            // parameterless deletePackets instead of passing this packet.
                            utils.PacketHelper.deletePackets();
                            this.Hide();
                            ((PacketList)this.Owner).fillList(false);
                        }
                    }
                    break;
            }
        }
        private void menuItemBack_Click(object sender, EventArgs e)
        {
            // Back closes the form, whereas the actions only hide it.
            this.Close();
        }
    }
}
