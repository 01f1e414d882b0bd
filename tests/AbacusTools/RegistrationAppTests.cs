/*
 * Each test gets an XConfigUIServer on a loopback port, holding three applications on two
 * pathways, and a shown MainForm whose address, user and SSL boxes point at it. Dispose closes the
 * form and then stops the server. Tests type a password, invoke the form's click handlers through
 * FormDriver, and compare the form's lists and colours with what the server records in
 * DefaultPathway, PathwayDefault and DADHDefault. In these asserts Green marks a default and
 * GreenYellow marks the DADH default.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Obrefen.BRIVAFEN.RegistrationApp;
using XConfigUI;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// RegistrationApp (132) against a device's XConfig-UI service (stubs/XConfigUI), through the
    /// form's own handlers: connect, the pathways, their default applications and the DADH default.
    /// </summary>
    [Collection("AbacusToolsWinForms")]
    public class RegistrationAppTests : IDisposable
    {
        private readonly XConfigUIServer device;
        private readonly MainForm form;

        public RegistrationAppTests()
        {
            // Binding to port 0 makes the system pick a free port; the listener is stopped
            // straight away so the server can bind that port itself.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            device = new XConfigUIServer(port, "admin", "s3cret");
            // Copy is the only application added with true, and the first assert of
            // ListApplicationsAndSetThePathwaysDefault expects it green in the Walkup list.
            device.AddApplication("Walkup", "Copy", "Obrefen", true);
            device.AddApplication("Walkup", "PrintRelease", "Abacus", false);
            device.AddApplication("Card", "Login", "Abacus", false);
            device.Start();

            form = new MainForm();
            // The test host's own arguments reach the form's command line (device, user, password).
            FormDriver.Run(form.Show);
            FormDriver.Field<TextBox>(form, "DevAddrBox").Text = "127.0.0.1:" + port;
            FormDriver.Field<TextBox>(form, "UsernameBox").Text = "admin";
            // SSL is switched off because the server is addressed over plain HTTP on 127.0.0.1.
            FormDriver.Field<CheckBox>(form, "chkSSL").Checked = false;
        }

        public void Dispose()
        {
            form.Dispose();
            device.Stop();
        }

        private ListView Pathways { get { return FormDriver.Field<ListView>(form, "PathwayListView"); } }
        private ListView Applications { get { return FormDriver.Field<ListView>(form, "AppListView"); } }

        /// <summary>
        /// Every test except WrongPasswordShowsTheDevicesRefusal connects first, since the pathway
        /// and application lists are filled only by the connect handler.
        /// </summary>
        private void Connect(string password)
        {
            FormDriver.Field<TextBox>(form, "PasswordBox").Text = password;
            Assert.Empty(FormDriver.Click(form, "ConnectButton_Click"));
        }

        /// <summary>
        /// Clears the selection before selecting, so exactly one item is selected when a handler
        /// reads SelectedItems; it fails if the handler run by the selection change shows any
        /// message.
        /// </summary>
        private void Select(ListView list, string text)
        {
            Assert.Empty(FormDriver.Run(() =>
            {
                list.SelectedItems.Clear();
                list.Items.Cast<ListViewItem>().First(i => i.Text == text).Selected = true;
            }));
        }

        [Fact]
        public void ConnectShowsVersionAndListsPathwaysWithTheDefaultMarked()
        {
            Connect("s3cret");

            Assert.EndsWith("1.2.0", FormDriver.Field<Label>(form, "RegVersionLbl").Text);
            Assert.Contains(device.Url, FormDriver.Field<Label>(form, "RegUrlLbl").Text);
            Assert.Equal(new[] { "Walkup", "Card" }, Pathways.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal(Color.Green, Pathways.Items[0].BackColor);
        }

        [Fact]
        public void WrongPasswordShowsTheDevicesRefusal()
        {
            FormDriver.Field<TextBox>(form, "PasswordBox").Text = "wrong";
            var messages = FormDriver.Click(form, "ConnectButton_Click");

            // The single message is the device's refusal, and the pathway list stays empty because
            // the connect failed.
            Assert.Contains("could not be authenticated", Assert.Single(messages));
            Assert.Empty(Pathways.Items);
        }

        [Fact]
        public void SetDefaultPathway()
        {
            Connect("s3cret");
            Select(Pathways, "Card");
            Assert.Empty(FormDriver.Click(form, "setDefaultPathButton_Click"));

            Assert.Equal("Card", device.DefaultPathway);
            Assert.Equal(Color.Green, Pathways.Items.Cast<ListViewItem>().First(i => i.Text == "Card").BackColor);
        }

        [Fact]
        public void ListApplicationsAndSetThePathwaysDefault()
        {
            Connect("s3cret");
            Select(Pathways, "Walkup");
            // Selecting a pathway fills the application list with that pathway's applications in
            // the order they were added.
            Assert.Equal(new[] { "Copy", "PrintRelease" }, Applications.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal(Color.Green, Applications.Items[0].BackColor);

            Select(Applications, "PrintRelease");
            Assert.Empty(FormDriver.Click(form, "setDefaultApplicationButton_Click"));

            Assert.Equal("PrintRelease", device.PathwayDefault("Walkup").Name);
            Assert.Equal(Color.Green, Applications.Items.Cast<ListViewItem>().First(i => i.Text == "PrintRelease").BackColor);
        }

        [Fact]
        public void SetAndClearTheDadhDefault()
        {
            Connect("s3cret");
            Select(Pathways, "Card");
            Select(Applications, "Login");
            Assert.Empty(FormDriver.Click(form, "setDADHDefaultAppButton_Click"));
            Assert.Equal("Login", device.DADHDefault.Name);
            // Card holds only Login, so the first item of the application list is Login.
            Assert.Equal(Color.GreenYellow, Applications.Items[0].BackColor);

            Select(Applications, "Login");
            Assert.Empty(FormDriver.Click(form, "setDADHDefaultAppNoneButton_Click"));
            Assert.Null(device.DADHDefault);
        }
    }
}
