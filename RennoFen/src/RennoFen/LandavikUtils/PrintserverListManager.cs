/*
 * Holds a list of print-server addresses parsed from one '^'-separated string and hands them out
 * one at a time. Each address is removed once returned, so no address comes back twice.
 * GlobalParams.PSSelectionLogic chooses whether the next address is taken in order or at random.
 * Once the list is empty, both getters return string.Empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;

namespace RennoFen.LandavikUtils
{
    public class PrintserverListManager
    {
        private LinkedList<string> m_listIPs;

        public PrintserverListManager(string listOfIPs)
        {
            m_listIPs = new LinkedList<string>();

            populateList(listOfIPs);
        }

        private void populateList(string listOfIPs)
        {
            string[] arIPs;
            // "a^b^c" gives three entries. An empty string gives one empty entry, so the first
            // call returns "" with one item removed.
            arIPs = listOfIPs.Split('^');
            // Replaces the empty list built in the constructor with the split entries, in their
            // original order.
            m_listIPs = new LinkedList<string>(arIPs);
        }

        public string getNextIP()
        {
            // Takes from the front, so in-order selection returns the addresses as written in the
            // string.
            if (m_listIPs.Count > 0)
            {
                string sRetIP = m_listIPs.First.Value;
                m_listIPs.RemoveFirst();
                return sRetIP;
            }
            return string.Empty;
        }

        public string getNextIPEx()
        {
            string sIP;

            var rnd = new Random();

            int nPSCount = m_listIPs.Count();

            if (nPSCount > 0)
            {
                int nRandomIndex = 0;
                var node = m_listIPs.First;

                // Any value other than the two listed, including null, falls back to in-order
                // selection.
                switch (LANDAVIK.LandavikUtils.GlobalParams.PSSelectionLogic)
                {
                    case "RANDOM":
                        // Next(n) returns 0..n-1, so each entry has the same chance.
                        nRandomIndex = rnd.Next(nPSCount);
                        for (int i = 0; i < nRandomIndex; i++)
                            node = node.Next;
                        sIP = node.Value;
                        m_listIPs.Remove(node);
                        break;
                    case "RANDOM_SEQUENCE":
                        if (nPSCount == 1)
                        {
                            sIP = m_listIPs.First.Value;
                            m_listIPs.Remove(node);
                            break;
                        }
                        
                        // Next(n-1) yields 0..n-2, so the last entry is never picked while others
                        // remain. With 3 entries only index 0 or 1 can come out, and the last is
                        // returned only when it is the sole one left.
                        nRandomIndex = rnd.Next(nPSCount - 1);
                        node = m_listIPs.First;
                        for (int i = 0; i < nRandomIndex; i++)
                            node = node.Next;
                        sIP = node.Value;
                        m_listIPs.Remove(node);
                        break;
                    default:
                        sIP = getNextIP();
                        break;
                }

                return sIP;
            }
            return string.Empty;
        }
    }
}
