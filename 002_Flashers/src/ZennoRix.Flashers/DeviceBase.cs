global using ocXKu2knliNBsGjp0T = ZennoRix.Flashers;

namespace ZennoRix.Flashers
{
    // the link a flasher talks through: a session over the primitives each transport overrides
    public abstract class DeviceBase
    {
        private bool sessionOpen;

        protected void InitializeBase(DeviceBase device)
        {
            device.sessionOpen = false;
        }

        public virtual bool Open()
        {
            return false;
        }

        public virtual void Close()
        {
        }

        public virtual void Send(byte[] data)
        {
        }

        public virtual byte[] Receive(int timeout)
        {
            return null;
        }

        public bool IsSessionOpen()
        {
            if (!sessionOpen && !(sessionOpen = Open()))
                throw new FlasherException("Could not open the device");
            return sessionOpen;
        }

        public void CloseSession()
        {
            if (sessionOpen)
                Close();
            sessionOpen = false;
        }

        public void SendData(byte[] data)
        {
            Send(data);
        }

        public byte[] ReadData(int timeout)
        {
            return Receive(timeout);
        }
    }
}
