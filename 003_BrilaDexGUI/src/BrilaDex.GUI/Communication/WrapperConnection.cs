using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Communication
{
	internal class BrilaDexCommandPortImp {
		private int timeout;
		private int port;
		private IPAddress ip;
		private IPEndPoint endpoint;
		private Socket socket;
		private object locker;
		private bool Disconnected;

		public event EventHandler<EventArgs<byte[]>> DataReady;
		public event EventHandler<ConnectionStatusEventArgs> ConnectionEstablished;

		protected void OnMessageReceived( byte[] c ) {
			EventHandler<EventArgs<byte[]>> d = DataReady;
			if (d != null)
				d(this, new EventArgs<byte[]>(c));
		}
		protected void OnConnectionStatusChanged( ConnectionStatus c ) {
			EventHandler<ConnectionStatusEventArgs> d = ConnectionEstablished;
			if (d != null)
				d(this, new ConnectionStatusEventArgs(c));
		}
		public bool Connected {
			get {
				if (socket == null || Disconnected)
					return false;
				lock (locker) {
					if (socket.Poll(200, SelectMode.SelectRead) &&
						socket.Poll(200, SelectMode.SelectWrite) &&
						socket.Available == 0) {
						return false;
					}
					return socket.Connected;
				}
			}
		}
		public BrilaDexCommandPortImp ( IPAddress ip, int port, int timeout ) {
			locker = new object();
			PMExceptionHandler.LogMessage("WrapperConnection created", PMExceptionHandler.Level.Low, "");
			this.ip = ip;
			this.port = port;
			this.timeout = timeout;
			endpoint = new IPEndPoint(this.ip, this.port);
			InitializeSocket();
		}
		private void InitializeSocket () {
			PMExceptionHandler.LogMessage("WrapperConnection.InitializeSocket", PMExceptionHandler.Level.Low, "");
			Disconnect();
			try {
				SocketPermission permission = new SocketPermission(NetworkAccess.Connect, TransportType.Tcp, "", -1);
				permission.Demand();
				socket = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
				socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 0);
				socket.NoDelay = true;
			}
			catch (SocketException ex) {
				PMExceptionHandler.Log(ex, PMExceptionHandler.Level.High, "");
			}
		}
		public void Connect () {
			if (Connected)
				return;
			PMExceptionHandler.LogMessage("WrapperConnection.Connect", PMExceptionHandler.Level.Low, "");
			InitializeSocket();
			AsyncCallback wrapper = new AsyncCallback(OnConnect);
			if (socket == null)
				return;
			socket.BeginConnect(endpoint, wrapper, socket);
		}
		private void OnConnect ( IAsyncResult asyncResult ) {
			try {
				PMExceptionHandler.LogMessage("WrapperConnection.OnConnect", PMExceptionHandler.Level.Low, "");
				var socket = (Socket)asyncResult.AsyncState;
				if (!socket.Connected) {
					Thread.Sleep(timeout);
					Connect();
					return;
				}
				socket.EndConnect(asyncResult);
				Disconnected = false;
				if (Connected && !Disconnected) {
					OnConnectionStatusChanged(ConnectionStatus.Connected);
					var remote = (IPEndPoint)socket.RemoteEndPoint;
					PMExceptionHandler.LogMessage(string.Concat(new object[] { "[PM SDK] Connected to ", IPAddress.Parse(remote.Address.ToString()), ":", remote.Port.ToString(), "." }), PMExceptionHandler.Level.Medium, "");
					StartReceive();
				}
			}
			catch (SocketException ex) {
				if (ex.ErrorCode == 10056) {
					LostConnection();
				}
				PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Medium, "");
			}
			catch (Exception ex) {
				if (PMExceptionHandler.IsCritical(ex)) {
					throw;
				}
				PMExceptionHandler.Log(ex, PMExceptionHandler.Level.High, "");
			}
		}
		public void SendData ( object sender, EventArgs<byte[]> e ) {
			Send(e.Data);
		}
		public void Send ( byte[] buffer ) {
			PMExceptionHandler.LogMessage("Sending " + buffer.Length + " bytes", PMExceptionHandler.Level.Low, "");
			AsyncCallback w = new AsyncCallback(OnSend);
			socket.BeginSend(buffer, 0, buffer.Length, SocketFlags.None, w, socket);
		}
		private void OnSend ( IAsyncResult c ) {
			try {
				Socket socket = (Socket)c.AsyncState;
				PMExceptionHandler.LogMessage(socket.EndSend(c) + " bytes sent", PMExceptionHandler.Level.Low, "");
			}
			catch (SocketException ex) {
				if (ex.ErrorCode == 10054) {
					LostConnection();
				}
				PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Medium, "");
			}
			catch (Exception ex) {
				if (PMExceptionHandler.IsCritical(ex)) {
					throw;
				}
				PMExceptionHandler.Log(ex, PMExceptionHandler.Level.High, "");
			}
		}
		public void StartReceive () {
			try {
				PMExceptionHandler.LogMessage("WrapperConnection.BeginReceive", PMExceptionHandler.Level.Low, "");
				ReceiveState state = new ReceiveState();
				if (socket != null) {
					state.WorkSocket = socket;
					AsyncCallback callback = new AsyncCallback(OnReceive);
					socket.BeginReceive(state.Buffer, 0, state.Buffer.Length, SocketFlags.None, callback, state);
				}
			}
			catch (SocketException ex) {
				if (ex.ErrorCode == 10054) {
					LostConnection();
				}
				PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Medium, "");
			}
			catch (Exception ex) {
				if (PMExceptionHandler.IsCritical(ex)) {
					throw;
				}
				if (!(ex is ObjectDisposedException)) {
					PMExceptionHandler.Log(ex, PMExceptionHandler.Level.High, "");
				}
			}
		}
		public void OnReceive ( IAsyncResult c ) {
			try {
				if (Disconnected)
					return;
				PMExceptionHandler.LogMessage("WrapperConnection.OnReceive", PMExceptionHandler.Level.Low, "");
				ReceiveState state = (ReceiveState)c.AsyncState;
				Socket socket = (Socket)state.WorkSocket;
				SocketError error;
				int bytes = socket.EndReceive(c, out error);
				int currentReadPos = 0;
				int missing = 0;
				if (error != SocketError.Success) {
					PMExceptionHandler.LogMessage("Receive failed: " + error.ToString(), PMExceptionHandler.Level.Medium, "");
					LostConnection();
					return;
				}
				if (bytes <= 0) {
					PMExceptionHandler.LogMessage("Connection closed by remote side: " + error.ToString(), PMExceptionHandler.Level.Medium, "");
					LostConnection();
					return;
				}
				while (bytes > 0) {
					if (!state.HeaderRead) {
						if (state.Stream.Length > 0) {
							missing = 2 - (int)state.Stream.Length;
							state.Stream.Write(state.Buffer, currentReadPos, missing);
							bytes -= missing;
							currentReadPos += missing;
						}
						else if (bytes >= 2) {
							state.Stream.Write(state.Buffer, currentReadPos, 2);
							bytes -= 2;
							currentReadPos += 2;
						}
						else {
							state.Stream.Write(state.Buffer, currentReadPos, bytes);
							currentReadPos += bytes;
							bytes = 0;
						}
						if (state.Stream.Length == 2) {
							state.MessageLength = (ushort)(BitConverter.ToUInt16(state.Stream.GetBuffer(), 0) - 2);
							state.HeaderRead = true;
							state.Stream.Position = 0;
							state.Stream.SetLength(0);
						}
						else {
							socket.BeginReceive(state.Buffer, 0, state.Buffer.Length, SocketFlags.None, new AsyncCallback(OnReceive), state);
							return;
						}
					}
					if (state.Stream.Length + bytes >= state.MessageLength) {
						missing = state.MessageLength - (int)state.Stream.Length;
						state.Stream.Write(state.Buffer, currentReadPos, missing);
						PMExceptionHandler.LogMessage(string.Format("Message received ({0} bytes)", state.MessageLength), PMExceptionHandler.Level.Low, "WrapperConnection");
						byte[] fullBuffer = state.Stream.ToArray();
						OnMessageReceived(fullBuffer);
						currentReadPos += missing;
						bytes -= missing;
						state.Stream.SetLength(0);
						state.Stream.Position = 0;
						state.HeaderRead = false;
						state.MessageLength = 0;
						if (bytes == 0) {
							socket.BeginReceive(state.Buffer, 0, state.Buffer.Length, SocketFlags.None, new AsyncCallback(OnReceive), state);
							return;
						}
					}
					else {
						state.Stream.Write(state.Buffer, currentReadPos, bytes);
						socket.BeginReceive(state.Buffer, 0, state.Buffer.Length, SocketFlags.None, new AsyncCallback(OnReceive), state);
						bytes = 0;
					}
				}
			}
			catch (SocketException ex) {
				if (ex.ErrorCode == 10054)
				{
					LostConnection();
				}
				PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Medium, "");
			}
			catch (Exception ex) {
				if (PMExceptionHandler.IsCritical(ex))
				{
					throw;
				}
				if (!(ex is ObjectDisposedException))
				{
					PMExceptionHandler.Log(ex, PMExceptionHandler.Level.High, "");
				}
			}
		}
		public void Disconnect () {
			if (socket == null || !socket.Connected || Disconnected)
				return;
			PMExceptionHandler.LogMessage(message: "Shutting Down Connection", level: PMExceptionHandler.Level.Low, category: "");
			socket.Shutdown(SocketShutdown.Both);
			AsyncCallback callback = new AsyncCallback(OnDisconnect);
			socket.BeginDisconnect(true, callback, socket);
		}
		private void OnDisconnect ( IAsyncResult asyncResult ) {
			try {
				PMExceptionHandler.LogMessage("WrapperConnection.OnDisconnect", PMExceptionHandler.Level.Low, "");
				var socket = (Socket)asyncResult.AsyncState;
				socket.EndDisconnect(asyncResult);
				if (!socket.Connected)
				{
					PMExceptionHandler.LogMessage("Socket disconnected.", PMExceptionHandler.Level.Medium, "");
				}
			}
			catch (SocketException ex) {
				PMExceptionHandler.Log(ex, PMExceptionHandler.Level.High, "");
				LostConnection();
			}
			catch (Exception ex) {
				if (PMExceptionHandler.IsCritical(ex))
				{
					throw;
				}
				PMExceptionHandler.Log(ex, PMExceptionHandler.Level.High, "");
			}
		}
		public void LostConnection () {
			lock (locker) {
				if (!Disconnected && socket != null)
				{
					Disconnected = true;
					socket.Close();
					socket = null;
					PMExceptionHandler.LogMessage("[PM SDK] Lost connection with BrilaDex Target.", PMExceptionHandler.Level.Low, "");
					OnConnectionStatusChanged(ConnectionStatus.Disconnected);
				}
			}
		}
	}
}
