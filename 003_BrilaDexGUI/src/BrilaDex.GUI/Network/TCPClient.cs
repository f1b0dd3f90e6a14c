/*
 * Moves G-code and 3D model data between the GUI and a server, opening a fresh TCP connection for
 * each transfer. Sending writes the current file's hash and then the G-code bytes. Receiving
 * G-code buffers the whole stream, splits it into numbered lines and replaces the current file's
 * content. Receiving a model hands the live network stream to a visualization control. All methods
 * share the single clientSocket field, which CloseSocket releases, and they report completion or
 * handled failures through NotificationSent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Persistence;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;
using VisualizationControl;
namespace BrilaDex.GUI.Network
{
	public class TCPClient
	{
		/// <summary>
		/// Taken from the IoC container; its CurrentFile supplies the hash that is sent and
		/// receives the lines that are parsed.
		/// </summary>
		private PmControls pmControls;
		private ClientVisualState clientVisualState;
		private TcpClient clientSocket;
		/// <summary>
		/// Serializes the close-and-null sequence in CloseSocket.
		/// </summary>
		private object socketLock;
		/// <summary>
		/// When true, the receive loop stops before its next read and the received data is not
		/// parsed.
		/// </summary>
		private bool _canBeClosed;
		private VisualizationControl.VisualizationUserControl _visualControl;
		public event EventHandler<BrilaDex.GUI.Shared.Models.EventArgs<string>> NotificationSent;
		/// <summary>
		/// The delegate is copied to a local first, so an unsubscribe between the null check and
		/// the call cannot lead to a null invocation.
		/// </summary>
		protected void OnNotificationSent(string message)
		{
			EventHandler<BrilaDex.GUI.Shared.Models.EventArgs<string>> eventHandler = this.NotificationSent;
			if (eventHandler != null)
			{
				eventHandler(this, new BrilaDex.GUI.Shared.Models.EventArgs<string>(message));
			}
		}
		public bool CanBeClosed
		{
			get
			{
				return this._canBeClosed;
			}
			set
			{
				this._canBeClosed = value;
			}
		}
		public VisualizationControl.VisualizationUserControl VisualControl
		{
			get
			{
				return this._visualControl;
			}
			set
			{
				this._visualControl = value;
			}
		}
		/// <summary>
		/// The hash bytes are followed directly by the file bytes, with no length prefix or
		/// separator. Closing the socket afterwards is what tells the server the data has ended.
		/// The hash comes from pmControls.CurrentFile, not from bigGCode.
		/// </summary>
		public void SendBigGCodeToServer(IPAddress address, int port, GCodeFile bigGCode)
		{
			try
			{
				byte[] hash = this.pmControls.CurrentFile.Hash;
				// Any earlier connection is dropped before a new one replaces the field.
				if (this.clientSocket != null && this.clientSocket.Connected)
				{
					this.CloseSocket();
				}
				this.clientSocket = new TcpClient();
				this.clientSocket.Connect(address, port);
				PMExceptionHandler.LogMessage(string.Concat(new object[]
				{
					"Sending Start Telnet to ",
					address,
					port
				}), PMExceptionHandler.Level.Info, "");
				Stream stream = this.clientSocket.GetStream();
				stream.Write(hash, 0, hash.Length);
				stream.Write(bigGCode.FileBytes, 0, bigGCode.FileBytes.Length);
				stream.Flush();
				PMExceptionHandler.LogMessage(bigGCode.FileBytes.Length + "", PMExceptionHandler.Level.Info, "");
				this.CloseSocket();
				this.OnNotificationSent("Finished sending G-Code");
			}
			catch (Exception value)
			{
				this.CloseSocket();
				// The socket is already closed before a critical exception is rethrown. Other
				// errors are logged and end with the same notification as success.
				if (PMExceptionHandler.IsCritical(value))
				{
					throw;
				}
				PMExceptionHandler.Log(value, PMExceptionHandler.Level.Error, "");
				this.OnNotificationSent("Finished sending G-Code");
			}
		}
		public void ReceiveCodeFromServer(IPAddress address, int port)
		{
			MemoryStream memoryStream = null;
			try
			{
				this.clientSocket = new TcpClient();
				this.clientSocket.Connect(address, port);
				PMExceptionHandler.LogMessage(string.Concat(new object[]
				{
					"Receiving CPP sent G-Code from ",
					address,
					port
				}), PMExceptionHandler.Level.Info, "");
				NetworkStream networkStream = (NetworkStream)this.clientSocket.GetStream();
				try
				{
					byte[] array = new byte[1024];
					memoryStream = new MemoryStream();
					int count;
					// CanBeClosed is checked only between reads, so setting it does not interrupt
					// a read that is already blocking. The loop ends when Read returns 0 because
					// the server closed the connection.
					while (!this.CanBeClosed && (count = networkStream.Read(array, 0, array.Length)) > 0)
					{
						memoryStream.Write(array, 0, count);
					}
				}
				finally
				{
					if (networkStream != null)
					{
						((IDisposable)networkStream).Dispose();
					}
				}
				// For example, "G1 X0\nG1 X1\n" becomes two GCodeString entries with indexes 0 and
				// 1, and LinesCount becomes 2. Contour start indexes are appended to the existing
				// list.
				if (!this.CanBeClosed)
				{
					memoryStream.Position = 0L;
					StreamReader streamReader = new StreamReader(memoryStream, Encoding.UTF8);
					List<GCodeString> list = new List<GCodeString>();
					int num = 0;
					while (!streamReader.EndOfStream)
					{
						string text = streamReader.ReadLine();
						list.Add(new GCodeString(num, text));
						if (UtilityMethods.IsNewContourStartLine(text))
						{
							this.pmControls.CurrentFile.ContourStartLines.Add(num);
						}
						num++;
					}
					// An empty payload leaves the current file and FileLoaded unchanged.
					if (list.Count > 0)
					{
						this.pmControls.CurrentFile.Lines = list;
						this.pmControls.CurrentFile.LinesCount = list.Count;
						this.pmControls.CurrentFile.FileBytes = memoryStream.ToArray();
						// The hash is computed over the same bytes that are stored in FileBytes.
						this.pmControls.CurrentFile.Hash = UtilityMethods.GetHash(memoryStream.ToArray());
						FileOperations.Instance.FileLoaded = true;
					}
				}
				memoryStream.Close();
				memoryStream = null;
				TcpClient tcpClient = this.clientSocket;
				if (tcpClient != null)
				{
					tcpClient.Close();
				}
				this.OnNotificationSent("Finished receiving generated G-Code");
			}
			catch (Exception value)
			{
				if (memoryStream != null)
				{
					memoryStream.Close();
				}
				TcpClient tcpClient2 = this.clientSocket;
				if (tcpClient2 != null)
				{
					tcpClient2.Close();
				}
				// This reset happens only on the failure path.
				this.clientVisualState.ReceivingGCode = false;
				if (PMExceptionHandler.IsCritical(value))
				{
					throw;
				}
				PMExceptionHandler.Log(value, PMExceptionHandler.Level.Error, "");
				this.OnNotificationSent("Finished receiving generated G-Code");
			}
		}
		/// <summary>
		/// The connection stays open while LoadModel reads from it. On success the socket remains
		/// in clientSocket until CloseSocket is called.
		/// </summary>
		public void Receive3DFromServer(IPAddress address, int port, VisualizationControl.VisualizationUserControl visualControl)
		{
			try
			{
				this.clientSocket = new TcpClient();
				this.clientSocket.Connect(address, port);
				PMExceptionHandler.LogMessage(string.Concat(new object[]
				{
					"Receiving CPP sent 3Dmodel from ",
					address,
					port
				}), PMExceptionHandler.Level.Info, "");
				this.VisualControl = visualControl;
				this.VisualControl.LoadModel(this.clientSocket.GetStream());
			}
			catch (Exception value)
			{
				this.CloseSocket();
				if (PMExceptionHandler.IsCritical(value))
				{
					throw;
				}
				PMExceptionHandler.Log(value, PMExceptionHandler.Level.Error, "");
				this.OnNotificationSent("Communication done from C++");
			}
		}
		/// <summary>
		/// A repeated call does nothing, because the field is already null.
		/// </summary>
		public void CloseSocket()
		{
			lock (this.socketLock)
			{
				if (this.clientSocket != null)
				{
					this.clientSocket.Close();
					this.clientSocket = null;
					PMExceptionHandler.LogMessage("Successfuly Closed Socket", PMExceptionHandler.Level.Debug, "");
				}
			}
		}
		/// <summary>
		/// PmControls and ClientVisualState must already be registered in SimpleIoc before this
		/// runs.
		/// </summary>
		public TCPClient()
		{
			this.pmControls = SimpleIoc.Default.GetInstance<PmControls>();
			this.clientVisualState = SimpleIoc.Default.GetInstance<ClientVisualState>();
			this.socketLock = new object();
		}
	}
}
