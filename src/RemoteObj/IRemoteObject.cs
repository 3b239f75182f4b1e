/*
 * Contract through which a client hands a DataTable to a remoted object.
 */
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using log4net;
using Microsoft.Win32;
using System.Data;

namespace RemoteObj
{
    public interface IRemoteObject
    {
        void InsertExWinner(DataTable spData);
    }
}
