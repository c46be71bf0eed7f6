using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// A small IMAP server on 127.0.0.1 for the mail tests: one user, folders of messages held in
    /// memory, and the commands MailKit sends for log-in, folder lists, SELECT, FETCH of headers
    /// or whole messages, LSUB/SUBSCRIBE/UNSUBSCRIBE, UID SEARCH/STORE/COPY/MOVE/EXPUNGE and APPEND. Commands is every line received.
    /// </summary>
    public class LocalImapHost : IDisposable
    {
        /// <summary>
        /// Flags holds the raw text of the parenthesised flag lists STORE sent.
        /// </summary>
        public class Message { public long Uid; public string Flags = ""; public string Text; }

        /// <summary>
        /// Port 0 lets the system choose a free port, and Port reads it back after Start.
        /// </summary>
        private readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly string m_user, m_password;
        public readonly Dictionary<string, List<Message>> Folders = new Dictionary<string, List<Message>>();
        public readonly List<string> Commands = new List<string>();
        public readonly HashSet<string> Subscribed = new HashSet<string>();
        /// <summary>
        /// UIDs are taken by pre-increment, so the first is 101, and they only grow. UIDNEXT
        /// reports one past the last handed out.
        /// </summary>
        private long m_nextUid = 100;

        public int Port { get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; } }

        public LocalImapHost(string User, string Password, params string[] FolderNames)
        {
            m_user = User;
            m_password = Password;
            foreach (string f in FolderNames)
                Folders[f] = new List<Message>();
            m_listener.Start();
            // Accepts on a background thread with one thread per client. Stop in Dispose makes
            // AcceptTcpClient throw, which ends the loop. Swallowed exceptions keep a dropped
            // client from failing the test run.
            new Thread(() => { try { while (true) { TcpClient c = m_listener.AcceptTcpClient(); new Thread(() => { try { Serve(c); } catch (Exception) { } }) { IsBackground = true }.Start(); } } catch (Exception) { } }) { IsBackground = true }.Start();
        }

        public void Add(string Folder, string Subject)
        {
            // Locked because tests add messages while client threads serve them.
            lock (Folders)
                Folders[Folder].Add(new Message { Uid = ++m_nextUid, Text = "From: a@example.com\r\nSubject: " + Subject + "\r\n\r\nHello\r\n" });
        }

        /// <summary>
        /// Expands an IMAP set such as "1,3:5" into 1, 3, 4, 5. A "*" must be replaced before the
        /// call, and a reversed range such as 5:3 yields nothing.
        /// </summary>
        private static IEnumerable<long> Set(string s)
        {
            foreach (string part in s.Split(','))
            {
                string[] r = part.Split(':');
                for (long i = long.Parse(r[0]); i <= long.Parse(r[r.Length - 1]); i++)
                    yield return i;
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                var reader = new StreamReader(stream, Encoding.ASCII);
                var w = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                w.WriteLine("* OK [CAPABILITY IMAP4rev1 UIDPLUS MOVE] ready");
                List<Message> sel = null;
                for (string line; (line = reader.ReadLine()) != null;)
                {
                    // The whole command runs under the lock, so tests and other clients never see
                    // a folder half changed.
                    lock (Folders)
                    {
                        Commands.Add(line);
                        string[] p = line.Split(new[] { ' ' }, 3);
                        string tag = p[0], cmd = p[1].ToUpper(), args = p.Length > 2 ? p[2] : "";
                        // A UID prefix is joined to the next word, so "UID FETCH" and plain
                        // "FETCH" are separate cases.
                        if (cmd == "UID") { string[] q = args.Split(new[] { ' ' }, 2); cmd = "UID " + q[0].ToUpper(); args = q.Length > 1 ? q[1] : ""; }
                        // Quoted arguments keep their spaces and lose the quotes, so "" becomes an
                        // empty argument.
                        string[] a = Regex.Matches(args, "\"[^\"]*\"|\\S+").Cast<Match>().Select(m => m.Value.Trim('"')).ToArray();
                        string ok = "OK done";
                        switch (cmd)
                        {
                            case "CAPABILITY": w.WriteLine("* CAPABILITY IMAP4rev1 UIDPLUS MOVE"); break;
                            case "LOGIN":
                                // continue skips the shared OK line, so a failed log-in gets only
                                // the NO reply.
                                if (a[0] != m_user || a[1] != m_password) { w.WriteLine(tag + " NO [AUTHENTICATIONFAILED] wrong password"); continue; }
                                break;
                            case "LIST":
                                string pattern = a[1];
                                // An empty pattern asks for the hierarchy delimiter, answered with
                                // a \Noselect root.
                                if (pattern == "") w.WriteLine("* LIST (\\Noselect) \"/\" \"\"");
                                foreach (string f in Folders.Keys.Where(f => pattern == "*" || pattern == f || (pattern == "%" && !f.Contains("/"))))
                                    w.WriteLine("* LIST (\\HasNoChildren) \"/\" \"" + f + "\"");
                                break;
                            case "LSUB":
                                foreach (string f in Subscribed)
                                    w.WriteLine("* LSUB () \"/\" \"" + f + "\"");
                                break;
                            case "SUBSCRIBE": Subscribed.Add(a[0]); break;
                            case "UNSUBSCRIBE": Subscribed.Remove(a[0]); break;
                            case "SELECT": case "EXAMINE":
                                sel = Folders[a[0]];
                                w.WriteLine("* FLAGS (\\Seen \\Deleted)");
                                w.WriteLine("* " + sel.Count + " EXISTS");
                                w.WriteLine("* OK [UIDVALIDITY 1] ok");
                                w.WriteLine("* OK [UIDNEXT " + (m_nextUid + 1) + "] ok");
                                ok = "OK [READ-WRITE] selected";
                                break;
                            case "UID SEARCH": w.WriteLine("* SEARCH " + string.Join(" ", sel.Select(m => m.Uid))); break;
                            case "FETCH": case "UID FETCH":
                                for (int i = 0; i < sel.Count; i++)
                                {
                                    var m = sel[i];
                                    // "*" becomes the highest sequence number for FETCH or the
                                    // last UID given for UID FETCH. FETCH then matches 1-based
                                    // positions, and UID FETCH matches UIDs.
                                    if (!Set(a[0].Replace("*", (cmd == "FETCH" ? sel.Count : m_nextUid).ToString())).Contains(cmd == "FETCH" ? i + 1 : m.Uid))
                                        continue;
                                    bool header = args.Contains("[HEADER]");
                                    // The +4 keeps the blank line that ends the header.
                                    string part = header ? m.Text.Substring(0, m.Text.IndexOf("\r\n\r\n") + 4) : m.Text;
                                    // The literal length counts characters, which equals bytes
                                    // here because the writer is ASCII.
                                    w.Write("* " + (i + 1) + " FETCH (UID " + m.Uid + " FLAGS (" + m.Flags.Replace("(", " ").Replace(")", " ").Trim() + ") BODY[" + (header ? "HEADER" : "") + "] {" + part.Length + "}\r\n" + part);
                                    w.WriteLine(")");
                                }
                                break;
                            case "UID STORE":
                                foreach (var m in sel.Where(m => Set(a[0]).Contains(m.Uid)))
                                    m.Flags = a[1].StartsWith("-") ? m.Flags.Replace(args.Substring(args.IndexOf('(')), "") : m.Flags + args.Substring(args.IndexOf('('));
                                break;
                            case "UID COPY": case "UID MOVE":
                                var moved = sel.Where(m => Set(a[0]).Contains(m.Uid)).ToList();
                                // Copies get fresh UIDs. COPYUID lists source and new UIDs in the
                                // same order so the client can pair them.
                                var copies = moved.Select(m => new Message { Uid = ++m_nextUid, Text = m.Text, Flags = m.Flags }).ToList();
                                Folders[a[1]].AddRange(copies);
                                w.WriteLine("* OK [COPYUID 1 " + string.Join(",", moved.Select(m => m.Uid)) + " " + string.Join(",", copies.Select(m => m.Uid)) + "] ok");
                                if (cmd == "UID MOVE")
                                    foreach (var m in moved) { w.WriteLine("* " + (sel.IndexOf(m) + 1) + " EXPUNGE"); sel.Remove(m); }
                                break;
                            case "UID EXPUNGE":
                                // Only messages that are both in the set and flagged \Deleted are
                                // removed.
                                foreach (var m in sel.Where(m => Set(a[0]).Contains(m.Uid) && m.Flags.Contains("\\Deleted")).ToList()) { w.WriteLine("* " + (sel.IndexOf(m) + 1) + " EXPUNGE"); sel.Remove(m); }
                                break;
                            case "APPEND":
                                // The literal size comes from the trailing {n}. After the
                                // continuation reply, exactly n characters are read, then the line
                                // end that closes the command.
                                int size = int.Parse(Regex.Match(line, @"\{(\d+)\}$").Groups[1].Value);
                                w.WriteLine("+ go ahead");
                                var buf = new char[size];
                                for (int n = 0; n < size;) n += reader.Read(buf, n, size - n);
                                reader.ReadLine();
                                var msg = new Message { Uid = ++m_nextUid, Text = new string(buf) };
                                Folders[a[0]].Add(msg);
                                ok = "OK [APPENDUID 1 " + msg.Uid + "] appended";
                                break;
                            // LOGOUT sends its own tagged reply and returns, which closes the
                            // connection by leaving the using block.
                            case "LOGOUT": w.WriteLine("* BYE"); w.WriteLine(tag + " OK bye"); return;
                        }
                        // Every other command, including unknown ones, ends with the tag and OK.
                        w.WriteLine(tag + " " + ok);
                    }
                }
            }
        }

        public void Dispose()
        {
            m_listener.Stop();
        }
    }
}
