/*
 * Sends a DataTable to a remoting server on the same machine over IPC. InsertExWinner registers a
 * client channel under a fresh name and reads the server's port name from the current user's
 * registry. It then calls the remote object through a proxy, unregistering the channel on both the
 * success and failure paths. It returns false without calling when no port name is stored, and
 * true after the call completes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using Microsoft.Win32;
using RemoteObj;
using System.Runtime.Remoting.Channels.Http;
using System.Data;
using log4net;
#pragma warning disable 1591

namespace SpTools
{
    public class Remoted
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Remoted));

        public bool InsertExWinner(DataTable spData)
        {
            IDictionary props = new Hashtable();
            // The millisecond timestamp gives repeated or overlapping calls distinct channel
            // names, since registering two channels under one name fails.
            props["name"] = "channel2" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            IpcChannel channel = new IpcChannel(props, null, null);
            // Mono's IpcChannel is not securable, and asking it for security throws.
            ChannelServices.RegisterChannel(channel, Type.GetType("Mono.Runtime") == null);
            string uniqueName = "";
            // Registry errors are ignored, so a missing or unreadable key just leaves the port
            // name empty.
            try
            {
                RegistryKey superProductKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\SuperProduct", true);
                if (superProductKey != null)
                {
                    uniqueName = (string)superProductKey.GetValue("ExWinnerChannel");
                    superProductKey.Close();
                }
            }
            catch
            {
            }

            if (string.IsNullOrEmpty(uniqueName))
            {
                ChannelServices.UnregisterChannel(channel);
                return false;
            }
            // GetObject only builds a proxy; an unreachable server surfaces as an exception from
            // the call below, which propagates after the finally runs.
            IRemoteObject remoteObject = (IRemoteObject)Activator.GetObject(typeof(IRemoteObject), "ipc://" + uniqueName + "/ExWinnerRemoteObject.rem");
            try
            {
                remoteObject.InsertExWinner(spData);
            }
            finally
            {
                ChannelServices.UnregisterChannel(channel);
            }
            return true;
        }
    }
}
