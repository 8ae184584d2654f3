/*
 * Implements the client side of a MySQL wire-protocol session. Connect picks a transport, reads
 * the server greeting and writes the handshake reply with the negotiated client flags and a
 * scrambled password; Authenticate then handles the server's answer. Commands go through
 * WriteCommand and SimpleCommand, which need status msReady. ReadQueryResult parses an OK packet
 * or a result-set header and sets msGetResult, after which FreeQuery must drain the rows before
 * another command is accepted. The shared state is the net packet buffer, the scrambleBuff salt,
 * the negotiated clientFlag and serverCapabilities, and query, which LoadLocalFile checks before
 * uploading a file.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.MyDac.Units;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace Devart.MyDac
{
  [TUnitNameAttribute("Devart.MyDac.MySqlSessionUni")]
  public partial class TMySqlSession : IDisposable
  {
    /// <summary>
    /// Recomputed on every read from serverCapabilities and clientFlag, so it reflects the
    /// negotiated protocol only after Connect has stored the final flags.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool protocol41
      { get { return Getprotocol41(); } }
    protected internal uint Ferrno;
    /// <summary>
    /// MySQL error number for the last operation
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public uint errno
    {
      get { return Ferrno; }
      set { Ferrno = value; }
    }
    protected internal AnsiString Ferror;
    /// <summary>
    /// MySQL error message for the last operation
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public AnsiString error
    {
      get { return Ferror; }
      set { Ferror = value; }
    }
    /// <summary>
    /// Set by Close before QUIT is sent, so a second Close does nothing even if the first one
    /// threw.
    /// </summary>
    protected internal bool isClosed;
    protected internal object FResultSet;
    /// <summary>
    /// TCustomMyResultSet object
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public object ResultSet
    {
      get { return FResultSet; }
      set { FResultSet = value; }
    }
    public TMySqlNet net;
    /// <summary>
    /// Server host
    /// </summary>
    public AnsiString host;
    /// <summary>
    /// Connection username
    /// </summary>
    public AnsiString user;
    /// <summary>
    /// Connection password
    /// </summary>
    public AnsiString password;
    /// <summary>
    /// Connection database
    /// </summary>
    public AnsiString database;
    /// <summary>
    /// Version of MySQL server
    /// </summary>
    public AnsiString serverVersion;
    /// <summary>
    /// Information about server connection
    /// </summary>
    public AnsiString hostInfo;
    /// <summary>
    /// Message text from the end of an OK packet, set by ReadQueryResult and cleared by
    /// WriteCommand before each command.
    /// </summary>
    public AnsiString info;
    /// <summary>
    /// Text of the last query sent; a server's local-file request is checked against it
    /// </summary>
    public AnsiString query;
    /// <summary>
    /// Database character set
    /// </summary>
    public AnsiString charset;
    /// <summary>
    /// Connection flags
    /// </summary>
    public uint clientFlag;
    /// <summary>
    /// Used by Connect when it is given port zero; Connect then overwrites it with the port it
    /// actually used.
    /// </summary>
    public int port;
    /// <summary>
    /// Connection timeout
    /// </summary>
    public int _connectTimeout;
    /// <summary>
    /// Timeout for commands sent to the server
    /// </summary>
    public int commandTimeout;
    /// <summary>
    /// ID of server thread
    /// </summary>
    public int threadId;
    /// <summary>
    /// Supported by client/server MySQL 
    /// features bitmap.
    /// </summary>
    public int serverCapabilities;
    /// <summary>
    /// ReadQueryResult resets this to the autocommit bit before each reply and replaces it only
    /// when an OK packet carries a status field.
    /// </summary>
    public int serverStatus;
    /// <summary>
    /// Read from the greeting only when at least 18 bytes follow the first salt part.
    /// </summary>
    public int serverLanguage;
    /// <summary>
    /// Warnings from last server call
    /// </summary>
    public int warningCount;
    /// <summary>
    /// Protocol status
    /// </summary>
    public TMySqlStatus status;
    /// <summary>
    /// Used for fast authentication with MySQL 4.1+/5.0
    /// </summary>
    public byte[] scrambleBuff;
    /// <summary>
    /// Protocol type of the connection
    /// </summary>
    public MYSQL_PROTOCOL_TYPE protocolType;
    /// <summary>
    /// Column metadata of the current result set, filled by ReadQueryResult.
    /// </summary>
    public TMySqlFieldInfo[] fields;
    /// <summary>
    /// Reset to zero by WriteCommand and set from the next OK packet.
    /// </summary>
    public long affectedRows;
    public long insertId;
    /// <summary>
    /// Optional length-encoded value after the column count in a result-set header, read only when
    /// bytes remain in that packet.
    /// </summary>
    public long extraInfo;
    /// <summary>
    /// Zero means an OK packet, NullLength means a local-file request, and any other value is the
    /// column count of a result set.
    /// </summary>
    public int fieldCount;
    /// <summary>
    /// Key, certificate and CA are passed to the SSL TCP transport and to the handler transport;
    /// capath and cipher reach only the SSL TCP transport.
    /// </summary>
    public AnsiString SSL_key;
    public AnsiString SSL_cert;
    public AnsiString SSL_ca;
    public AnsiString SSL_capath;
    public AnsiString SSL_cipher;
    /// <summary>
    /// When set, FreeQuery reads one extra packet after draining the rows, then clears the flag.
    /// </summary>
    public bool FSkipPacket;
    /// <summary>
    /// When non-null, Connect uses this handler as the transport, ahead of the HTTP options and
    /// protocolType.
    /// </summary>
    protected internal TCRIOHandler FIOHandler;
    /// <summary>
    /// Used by Connect only when no IO handler is set.
    /// </summary>
    protected internal THttpOptions FHttpOptions;
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool SkipPacket
      { get { return FSkipPacket; } set { FSkipPacket = value; } }
    /// <summary>
    /// Guards Dispose so net is freed only once.
    /// </summary>
    protected internal bool Disposed_;
    /// <summary>
    /// True when both the server and the client use protocol 4.1+.
    /// </summary>
    protected internal bool Getprotocol41()
    {
      // Both sides must carry bit 512, so a server that offers 4.1 to a client whose handshake
      // cleared the bit still gives false.
      bool result = 
        ((serverCapabilities & 512/*CLIENT_PROTOCOL_41*/) > 0 && (clientFlag & 512/*CLIENT_PROTOCOL_41*/) > 0);

      return result;
    }

    /// <summary>
    /// Reads the server's reply to the handshake and, when the server has the secure-connection
    /// capability, answers the two requests it recognises: a lone 0xfe byte asks again for the old
    /// 8-byte scramble, and a 24-byte packet not starting with 0x00 carries a 4-byte salt followed
    /// by 20 encoded bytes. Any other reply stays in net unread.
    /// </summary>
    protected internal void Authenticate(AnsiString password)
    {
      int length = 0;
      int position = 0;
      byte[] randomKey = null; byte[] hspw = null; byte[] buffer;

      // randomKey receives the stage-1 SHA-1 of the password; hspw becomes the salted stage-2
      // hash.
      randomKey = new byte[20];

      hspw = new byte[20];

      net.Receive();

      length = net.Length;
      position = net.Position;
      buffer = net.Buffer;

      // Without the secure-connection capability the reply is not inspected here.
      if ((serverCapabilities & 32768/*SECURE_CONNECTION*/) > 0) {
        if ((length == 1) && ((buffer)[position] == 0xfe)) {
          net.Clear();
          scramble(password);

          net.Send();
          net.Receive();
        } else {
          if ((length == 24) && ((buffer)[position] != 0x00)) {
            net.Clear();
            // Proof of the password: stage1 = SHA1(password without spaces and tabs), hspw =
            // SHA1(salt + stage1), scrambleBuff = packet bytes 4..23 XOR hspw, and the reply
            // written is stage1 XOR scrambleBuff.
            if ((buffer)[position] != '*') {
              PasswordHashStage1(DelphiSystem.GetMetaFromObject(this) as SessionFactory, ref randomKey, password);

              // Stage 1 is copied because PasswordHashStage2 overwrites its argument in place, and
              // randomKey is needed again for the final XOR.
              Buffer.BlockCopy(randomKey, 0, hspw, 0, 20);

              PasswordHashStage2(DelphiSystem.GetMetaFromObject(this) as SessionFactory, ref hspw, buffer, position);

              PasswordCrypt(DelphiSystem.GetMetaFromObject(this) as SessionFactory, buffer, position + 4,
                scrambleBuff, hspw, 20);

              PasswordCrypt(DelphiSystem.GetMetaFromObject(this) as SessionFactory, scrambleBuff, 0,
                randomKey, randomKey, 20);

              net.WriteBytes(randomKey, 0, 20);
            } else {
              // On this path scrambleBuff is refilled from the 20 bytes after the salt before
              // scramble uses its first 8 bytes.
              PasswordCrypt(DelphiSystem.GetMetaFromObject(this) as SessionFactory, buffer, position + 4,
                scrambleBuff, hspw, 20);

              scramble(password);
            }
            net.Send();
            net.Receive();
          }
        }
      }
    }
    /// <summary>
    /// scrambleBuff is 20 bytes: 8 from the first salt part of the greeting and 12 from the second.
    /// </summary>
    public TMySqlSession()
    {
      net = new TMySqlNet();

      scrambleBuff = new byte[20];
    }

    /// <summary>
    /// Destroys the session
    /// </summary>
    public virtual void Dispose()
    {
      // Dispose frees only net; sending QUIT is left to Close.
      if (Disposed_ == false) {
        net.Free();
        net = null;

        Disposed_ = true;
      }
    }
    /// <summary>
    /// Sends QUIT command to server and closes session
    /// </summary>
    public void Close()
    {
      // status is forced to msReady because WriteCommand rejects any other state, so QUIT can be
      // sent even with an unread result; skipCheck true means no reply is awaited.
      if (isClosed == false) {
        isClosed = true;
        status = TMySqlStatus.msReady;
        try {
          SimpleCommand(TServerCommand.scQuit, null, 0, true);
        } finally {
          // The transport is closed even when sending QUIT throws.
          net.Close();
        }
      }
    }
    /// <summary>
    /// Frees internal data structures after GET_RESULT command
    /// </summary>
    public void FreeQuery()
    {
      // Drains row packets until one of at most 8 bytes starts with 0xfe, so a longer row whose
      // first byte is 0xfe does not end the loop. On compressed links whole packets are read;
      // otherwise SkipBuffer reads in 64 KiB chunks, and its last argument is false only after a
      // read of exactly 0xffffff bytes, the maximum packet length.
      int count = 0;
      byte[] buffer = null;

      buffer = new byte[0];

      // Calling this when already in msReady does nothing.
      if (status != TMySqlStatus.msReady) {
        try {
          if (net == null) return;

          if (net.Compress) {
            buffer = net.ReceiveBuffer();
            while ((((buffer != null) ? buffer.Length : 0) > 8) || (!(buffer[0] == 0xfe)))
              buffer = net.ReceiveBuffer();
          } else {
            buffer = new byte[0x10000];

            count = net.SkipBuffer(out buffer, 0x10000, true);
            while ((count > 8) || (!((buffer)[0] == 0xfe)))
              count = net.SkipBuffer(out buffer, 0x10000, count != 0xffffff);
          }
        } finally {
          // status is reset even when draining throws, so WriteCommand accepts later commands.
          status = TMySqlStatus.msReady;
          if (SkipPacket) {
            buffer = net.ReceiveBuffer();
            if (((((buffer != null) ? buffer.Length : 0) > 0) && (!(buffer[0] == 0x00)))) FreeQuery();
            SkipPacket = false;
          }
        }
      }
    }

    /// <summary>
    /// Starts a new command packet and throws unless status is msReady, so an open result must be
    /// freed with FreeQuery first. info, query and affectedRows are cleared so values from the
    /// previous command do not carry over.
    /// </summary>
    public void WriteCommand(TServerCommand command)
    {
      if (status != TMySqlStatus.msReady) throw new EMySqlException(2014);
      info.Data = null;
      query.Data = null;
      affectedRows = 0;
      net.NewCommand();

      net.WriteByte((byte)command);
    }

    public void SimpleCommand(TServerCommand command, byte[] args, int length, bool skipCheck)
    {
      // With no transport the command is skipped without error.
      if (net.Vio != null) {
        // The command timeout replaces the connect timeout set during Connect.
        net.Vio.Timeout = commandTimeout;
        WriteCommand(command);
        // The query text is kept so LoadLocalFile can check a later file request against it; args
        // must hold at least length bytes.
        if (command == TServerCommand.scQuery) {
          query.Data = new byte[length];
          Buffer.BlockCopy(args, 0, query.Data, 0, length);
        }
        if (args != null)
          net.WriteOrSendBytes(args, 0, length);
        net.Send();
        // With skipCheck true nothing is read back, as Close does for QUIT.
        if (skipCheck == false)
          net.Receive();
      }
    }

    /// <summary>
    /// Reads the reply to a query. The loop repeats only after a local-file request, because once
    /// LoadLocalFile has uploaded the file the server sends the real reply.
    /// </summary>
    public void ReadQueryResult()
    {
      int packetStart = 0;

      serverStatus = 2/*SERVER_STATUS_AUTOCOMMIT*/;
      net.Receive();

      while (true) {
        packetStart = net.Position;
        // The column count is length-encoded, as are affected rows and insert id.
        fieldCount = (int)net.ReadFieldLength();
        if (fieldCount == 0) {
          affectedRows = net.ReadFieldLength();
          insertId = net.ReadFieldLength();

          // The status field exists only with protocol 4.1 or the transactions capability, and the
          // warning count only with 4.1.
          if (protocol41 || (serverCapabilities & 8192/*CLIENT_TRANSACTIONS*/) > 0)
            serverStatus = net.ReadInt16();
          if (protocol41) warningCount = net.ReadInt16();

          info = net.ReadString();
          return;
        }
        if (fieldCount != MySqlNetUni.NullLength)
          break;
        // Skips the one marker byte; the rest of the packet is the requested file name.
        net.Position = packetStart + 1;

        LoadLocalFile(this, net.ReadString());
      }

      if ((serverStatus & 2/*SERVER_STATUS_AUTOCOMMIT*/) == 0)
        serverStatus = serverStatus | 1/*SERVER_STATUS_IN_TRANS*/;
      if (net.Length > net.Position)
        extraInfo = net.ReadFieldLength();

      TMySqlResultSet resultSet = null;

      resultSet = new TMySqlResultSet(this, null, (protocol41) ? 7 : 5, null);
      try {
        // The temporary result set reads the column definitions into fields. msGetResult then
        // blocks new commands until FreeQuery has drained the rows.
        resultSet.ReadRows(false);

        fields = resultSet.ReadFieldsInfo(fieldCount);
        status = TMySqlStatus.msGetResult;
        warningCount = 0;
      } finally {
        resultSet.Free();
      }
    }
    /// <summary>
    /// Opens the transport and performs the handshake. Empty arguments fall back to the stored
    /// host, user, password and database; a zero port falls back to this.port and then to 3306.
    /// </summary>
    public void Connect(AnsiString host, AnsiString user, AnsiString passwd,
      AnsiString db, uint port, string unix_socket, uint clientflag)
    {
      byte[] filler = null; int i = 0; int pos = 0;
      ClientFlagHolder ParamsForm = default(ClientFlagHolder);

      ParamsForm.clientflag = clientflag;
      if (SysUtils.CompareStr(DelphiSystem.AnsiToString(host.Data), "") == 0)
        host = this.host;
      if (SysUtils.CompareStr(DelphiSystem.AnsiToString(user.Data), "") == 0)
        user = this.user;
      if (SysUtils.CompareStr(DelphiSystem.AnsiToString(passwd.Data), "") == 0)
        passwd = password;
      if (SysUtils.CompareStr(DelphiSystem.AnsiToString(db.Data), "") == 0)
        db = database;
      if (port == 0)
        port = (uint)this.port;
      if (port == 0)
        port = 3306;

      // If no host is known at all, a fixed default host name is used.
      if (SysUtils.CompareStr(DelphiSystem.AnsiToString(host.Data), "") == 0)
        host.Data = new byte[9]
        {
          108, 111, 99, 97, 108, 104, 111, 115, 116
        };

      serverStatus = 2/*SERVER_STATUS_AUTOCOMMIT*/;
      // Transport precedence is IO handler, then HTTP options, then protocolType; for example a
      // set FIOHandler wins even when protocolType is SSL.
      if (FIOHandler != null) {
        net.Vio = new TCRVioHandler(DelphiSystem.AnsiToString(host.Data), (int)port, FIOHandler,
          DelphiSystem.AnsiToString(SSL_key.Data), DelphiSystem.AnsiToString(SSL_cert.Data), DelphiSystem.AnsiToString(SSL_ca.Data));
        hostInfo.Data = DelphiSystem.StringToAnsi(DelphiSystem.AnsiToString(host.Data)
          + " via " + TCRIOHandler.ClassName(DelphiSystem.GetMetaFromObject(FIOHandler) as TCRIOHandler.CRIOHandlerMetaClass));
      } else if (FHttpOptions != null) {
        net.Vio = new TCRVioHttp(FHttpOptions, host, (int)port);
        hostInfo.Data = DelphiSystem.StringToAnsi(DelphiSystem.AnsiToString(host.Data) + " via HTTP");
      } else if (protocolType == MYSQL_PROTOCOL_TYPE.MYSQL_PROTOCOL_DEFAULT || protocolType == MYSQL_PROTOCOL_TYPE.MYSQL_PROTOCOL_TCP) {
        net.Vio = new TCRVioTcp(DelphiSystem.AnsiToString(host.Data), (int)port);
        hostInfo.Data = DelphiSystem.StringToAnsi(DelphiSystem.AnsiToString(host.Data) + " via TCP/IP");
      } else
      if (protocolType == MYSQL_PROTOCOL_TYPE.MYSQL_PROTOCOL_SSL) {
        net.Vio = new TCRVioTcpSSL(host, (int)port,
          SSL_key, SSL_cert, SSL_ca, SSL_capath, SSL_cipher);
        hostInfo.Data = DelphiSystem.StringToAnsi(DelphiSystem.AnsiToString(host.Data) + " via SSL");
      } else if (protocolType == MYSQL_PROTOCOL_TYPE.MYSQL_PROTOCOL_PIPE) {
        net.Vio = new TMySqlVioPipe(DelphiSystem.AnsiToString(host.Data), (int)port, unix_socket);
        hostInfo.Data = DelphiSystem.StringToAnsi(DelphiSystem.AnsiToString(host.Data) + " via pipes");
      } else if (net.Vio == null)
        throw new EMySqlException(2046);
      // The connect timeout covers opening the transport and the handshake; SimpleCommand later
      // switches to commandTimeout.
      net.Vio.Timeout = _connectTimeout;
      try {
        net.Vio.Connect();
      } catch (Exception) {
        // Handler transport errors are rethrown unchanged; others are wrapped with the host and
        // the transport's LastError.
        if (net.Vio is TCRVioHandler)
          throw;
        throw new EMySqlException(2003, new object[2]
        {
          host, (ushort)10061
        }
        , net.Vio.LastError);
      }
      net.Receive();
      // The greeting must start with protocol version 10, followed by the version string, thread
      // id and the first 8 salt bytes.
      if (net.ReadByte() != 10/*PROTOCOL_VERSION*/)
        throw new EMySqlException(2007);
      serverVersion = net.ReadString();
      threadId = net.ReadInt32();
      net.ReadBytes(ref scrambleBuff, 0, 8);

      // pos is the packet length and i the offset after the first salt part; one filler byte is
      // skipped, then come two capability bytes (low byte first), charset and status, and the
      // second salt part starts 19 bytes after i.
      pos = net.Length;
      i = net.Position;
      net.Position = net.Position + 1;
      if (pos > (i + 2))
        serverCapabilities = (int)(net.ReadByte() + (net.ReadByte() << 8));
      if (pos >= (i + 18)) {
        serverLanguage = net.ReadByte();
        serverStatus = net.ReadInt16();
        net.Position = (i + 18) + 1;
      }
      bool berScramble = false;

      // berScramble records whether the greeting carried the 12-byte second salt part, which
      // decides between the 4.1 and the old password reply.
      if (pos >= ((i + 18) + 20 - 8)) {
        net.ReadBytes(ref scrambleBuff, 8, 12);
        berScramble = true;
      }
      this.host = host; this.port = (int)port;
      net.Clear();

      // Compression is cleared both before and after the fixed flags are merged, so this reply
      // never requests it.
      ParamsForm.clientflag &= ~((uint)32/*CLIENT_COMPRESS*/);
      // Multi-statement support also requests multiple results.
      if ((ParamsForm.clientflag & 65536/*CLIENT_MULTI_STATEMENTS*/) > 0)
        ParamsForm.clientflag |= 131072/*CLIENT_MULTI_RESULTS*/;
      ParamsForm.clientflag |= clientFlag | 238213;
      if (protocolType == MYSQL_PROTOCOL_TYPE.MYSQL_PROTOCOL_SSL)
        ParamsForm.clientflag |= 2048/*CLIENT_SSL*/;

      ParamsForm.clientflag |= 8/*CLIENT_CONNECT_WITH_DB*/;
      // Bits of the 2592 mask that serverCapabilities lacks are removed, so those features are
      // requested only when the server offers them.
      ParamsForm.clientflag &= ~(~(uint)serverCapabilities & 2592);
      ParamsForm.clientflag &= ~((uint)32/*CLIENT_COMPRESS*/);
      // SSL stays on only if the server offers it and it was asked for through protocolType or the
      // flags.
      if ((serverCapabilities & 2048/*CLIENT_SSL*/) > 0 &&
        ((protocolType == MYSQL_PROTOCOL_TYPE.MYSQL_PROTOCOL_SSL) || (ParamsForm.clientflag & 2048/*CLIENT_SSL*/) > 0))
        ParamsForm.clientflag |= 2048/*CLIENT_SSL*/;
      else
        ParamsForm.clientflag &= ~((uint)2048);
      // The 4.1 layout is 4-byte flags, max packet size, one charset byte and 23 zero bytes; the
      // old layout is 2-byte flags and a 3-byte max packet size.
      if ((ParamsForm.clientflag & 512/*CLIENT_PROTOCOL_41*/) > 0) {
        net.WriteInt32((int)ParamsForm.clientflag);
        StartSecureConnection(this, ref ParamsForm);

        net.WriteInt32(MySqlNetUni.MaxAllowedPacket);

        // CompareStr is case-sensitive, so only a charset named exactly utf8 selects 33; every
        // other name selects 8.
        if (SysUtils.CompareStr(DelphiSystem.AnsiToString(charset.Data), "utf8") == 0)
          net.WriteByte(33);
        else
          net.WriteByte(8);

        filler = new byte[23];

        for (i = 0, pos = ((filler != null) ? filler.Length : 0) - 1; i <= pos; ++i)
          (filler)[i] = 0;
        net.WriteBytes(filler);
      } else {
        net.WriteInt16((int)ParamsForm.clientflag);
        StartSecureConnection(this, ref ParamsForm);

        // The old layout sends only the low 16 bits of the maximum packet size.
        net.WriteInt24(MySqlNetUni.MaxAllowedPacket & 0xffff);
      }
      // From here on clientFlag holds the negotiated flags that protocol41 reads.
      clientFlag = ParamsForm.clientflag;

      // An empty user name is sent as a single zero byte.
      if (SysUtils.CompareStr(DelphiSystem.AnsiToString(user.Data), "") != 0)
        net.WriteString(user);
      else net.WriteByte(0);

      // Secure connection with the full salt sends length 20 and the SHA-1 scramble; without the
      // second salt part it sends eight 'x' bytes and a zero. Without secure connection the old
      // scramble is used, and an empty password is always a single zero byte.
      if ((serverCapabilities & 32768/*SECURE_CONNECTION*/) > 0) {
        if (SysUtils.CompareStr(DelphiSystem.AnsiToString(passwd.Data), "") != 0) {
          if (berScramble) {
            net.WriteByte(20);
            scramble41(passwd);
          } else {
            net.Fill((byte)'x', 8);
            net.WriteByte(0);
          }
        } else
          net.WriteByte(0);
      } else
      if (SysUtils.CompareStr(DelphiSystem.AnsiToString(passwd.Data), "") != 0)
        scramble(passwd);
      else net.WriteByte(0);
      // The database name is sent, and stored in database, only when the server advertises
      // connect-with-db.
      if ((serverCapabilities & 8/*CLIENT_CONNECT_WITH_DB*/) > 0) {
        net.WriteString(db);
        database = db;
      }
      net.Send();

      // The password is passed again because the server may ask for the old scramble or send a new
      // salt.
      Authenticate(passwd);
    }

    /// <summary>
    /// Writes SHA-1 of the password, with spaces and tabs removed and encoded with
    /// Encoding.Default, into the first 20 bytes of _to.
    /// </summary>
    [TMethodAttribute(4)]
    public static void PasswordHashStage1(
                      SessionFactory Self,
                      ref byte[] _to,
                      [In]AnsiString password)
    {
      TSHA1Managed managed;
      AnsiString passwordCopy;

      passwordCopy.Data = DelphiSystem.StringToAnsi(
        SysUtils.StringReplace(DelphiSystem.AnsiToString(password.Data), " ", "", TReplaceFlags.rfReplaceAll));
      passwordCopy.Data = DelphiSystem.StringToAnsi(
        SysUtils.StringReplace(DelphiSystem.AnsiToString(passwordCopy.Data), "\t", "", TReplaceFlags.rfReplaceAll));
      managed = new TSHA1Managed();
      try {
        byte[] po = System.Text.Encoding.Default.GetBytes(DelphiSystem.AnsiToString(passwordCopy.Data));

        byte[] hmpo = managed.ComputeHash(po);
        Buffer.BlockCopy(hmpo, 0, _to, 0, ((hmpo != null) ? hmpo.Length : 0));
      } finally {
        managed.Free();
      }
    }

    /// <summary>
    /// Replaces the first 20 bytes of _to with SHA1(the 4 salt bytes at saltOffset followed by the
    /// first 20 bytes of _to).
    /// </summary>
    [TMethodAttribute(4)]
    public static void PasswordHashStage2(
                      SessionFactory Self,
                      ref byte[] _to,
                      byte[] salt,
                      int saltOffset)
    {
      TSHA1Managed managed;
      byte[] spwt = null; byte[] s2pw;

      spwt = new byte[24];

      Buffer.BlockCopy(salt, saltOffset, spwt, 0, 4);
      Buffer.BlockCopy(_to, 0, spwt, 4, 20);
      managed = new TSHA1Managed();
      try {
        s2pw = managed.ComputeHash(spwt);
        Buffer.BlockCopy(s2pw, 0, _to, 0, ((s2pw != null) ? s2pw.Length : 0));
      } finally {
        managed.Free();
      }
    }

    /// <summary>
    /// Sets _to[i] = from[fromIndex + i] XOR password[i] for i below length. _to may be the same
    /// array as password, as in Authenticate, because each byte is read before it is written.
    /// </summary>
    [TMethodAttribute(4)]
    public static void PasswordCrypt(
                      SessionFactory Self,
                      byte[] from,
                      int fromIndex,
                      byte[] _to,
                      byte[] password,
                      int length)
    {
      for (var i = 0; i <= length - 1; ++i)
        (_to)[i] = (byte)((from)[fromIndex + i] ^ (password)[i]);
    }

    /// <summary>
    /// XORs the first length bytes of from into _to in place.
    /// </summary>
    [TMethodAttribute(4)]
    public static void MyCrypt(
                      SessionFactory Self,
                      byte[] _to,
                      byte[] from,
                      int length)
    {
      for (var i = 0; i <= length - 1; ++i)
        (_to)[i] ^= (from)[i];
    }

    /// <summary>
    /// Old-style reply: the password and the first 8 salt bytes are each hashed with hashPassword,
    /// the XOR of the two hashes seeds the generator, and 8 characters in 64..94 are written. Each
    /// is then XORed with one more value in 0..30 and a zero terminator follows. An empty password
    /// writes only the terminator.
    /// </summary>
    public void scramble(AnsiString password)
    {
      byte[] buf = null;
      long[] scramble_result = null;
      long[] password_hash = null;
      byte[] passwd = null;
      byte extra = 0; int start_pos = 0; int written = 0;
      int count = 0;
      byte[] to;

      buf = new byte[8];

      scramble_result = new long[2];

      password_hash = new long[2];

      passwd = new byte[0];

      written = 0;
      Buffer.BlockCopy(scrambleBuff, 0, buf, 0, 8);

      if (SysUtils.CompareStr(DelphiSystem.AnsiToString(password.Data), "") != 0) {
        var RandSt = default(TrandStruct);
        start_pos = net.Position;
        passwd = System.Text.Encoding.Default.GetBytes(DelphiSystem.AnsiToString(password.Data));
        hashPassword(DelphiSystem.GetMetaFromObject(this) as SessionFactory, scramble_result, passwd);
        hashPassword(DelphiSystem.GetMetaFromObject(this) as SessionFactory, password_hash, buf);
        randominit(DelphiSystem.GetMetaFromObject(this) as SessionFactory, ref RandSt,
          scramble_result[0] ^ password_hash[0], scramble_result[1] ^ password_hash[1]);
        while (written < ((buf != null) ? buf.Length : 0)) {
          ++written;
          net.WriteByte((byte)((int)(Math.Floor(MyRandom(DelphiSystem.GetMetaFromObject(this) as SessionFactory, ref RandSt) * 31) + 64)));
        }
        extra = (byte)Math.Floor(MyRandom(DelphiSystem.GetMetaFromObject(this) as SessionFactory, ref RandSt) * 31);
        count = net.Position;
        to = net.Buffer;
        // Only the bytes this call wrote, from start_pos to the current position, are XORed,
        // directly in net.Buffer.
        while (start_pos != count) {
          to[start_pos] ^= extra;
          ++start_pos;
        }
      }
      net.WriteByte(0);
    }

    /// <summary>
    /// seed1 = (3*seed1 + seed2) mod max, then seed2 = (new seed1 + seed2 + 33) mod max, and the
    /// result is seed1/max in [0, 1). With seeds 1 and 2: seed1 = 5, seed2 = 40, result about
    /// 4.66e-9.
    /// </summary>
    [TMethodAttribute(4)]
    public static double MyRandom(
                         SessionFactory Self,
                         ref TrandStruct randSt)
    {
      double quotient; double seedValue; double result;
      randSt.seed1 = (randSt.seed1 * 3L + randSt.seed2)
      % randSt.maxValue;
      randSt.seed2 = (randSt.seed1 + randSt.seed2 + 33L)
      % randSt.maxValue;
      seedValue = randSt.seed1;
      quotient = seedValue / randSt.maxValueDbl;
      result = quotient;
      return result;
    }

    /// <summary>
    /// Sets the modulus to 0x3FFFFFFF and reduces both seeds by it; seeds from hashPassword are
    /// non-negative because they are masked to 31 bits.
    /// </summary>
    [TMethodAttribute(4)]
    public static void randominit(
                      SessionFactory Self,
                      ref TrandStruct randSt,
                      long seed1,
                      long seed2)
    {
      double d = 0;
      randSt.maxValue = 1073741823/*3FFFFFFF*/;
      d = randSt.maxValue;
      randSt.maxValueDbl = d;
      randSt.seed1 = seed1 % randSt.maxValue;
      randSt.seed2 = seed2 % randSt.maxValue;
    }

    /// <summary>
    /// Skips spaces and tabs and mixes every other byte into two accumulators, while add grows by
    /// each byte value so that equal bytes at different places mix differently. Both results are
    /// masked to 31 bits.
    /// </summary>
    [TMethodAttribute(4)]
    public static void hashPassword(
                      SessionFactory Self,
                      long[] result,
                      byte[] password)
    {
      var lnr = 1345345333L; var fc = 305419889L;
      int hcount = 0; int count = 0;
      long tmp = 0;

      var add = 7L;
      fc = 0x12345671;
      for (hcount = 0, count = ((password != null) ? password.Length
                         : 0) - 1; hcount <= count; ++hcount) {
        switch ((char)(password)[hcount]) {
          case ' ':
          case '\t':
            break;
          default:
            tmp = (long)((ulong)((password)[hcount]));
            lnr = lnr ^ (((lnr & 63) + add) * tmp + (lnr << 8));
            fc += fc << 8 ^ lnr;
            add = add + tmp;
            break;
        }
      }
      result[0] = lnr & 0x7fffffff;
      result[1] = fc & 0x7fffffff;
    }

    /// <summary>
    /// 4.1 reply: SHA1(password) XOR SHA1(scrambleBuff + SHA1(SHA1(password))), written as the 20
    /// bytes after the length byte that Connect wrote.
    /// </summary>
    public void scramble41(AnsiString password)
    {
      TSHA1Managed managed = new TSHA1Managed();
      byte[] po, hpo, po2, mpo = null;

      try {
        po = System.Text.Encoding.Default.GetBytes(DelphiSystem.AnsiToString(password.Data));

        hpo = managed.ComputeHash(po);
        po2 = managed.ComputeHash(hpo);

        mpo = new byte[20 + MySqlSessionUni.SHA1HashSize];

        Buffer.BlockCopy(scrambleBuff, 0, mpo, 0, 20);
        Buffer.BlockCopy(po2, 0, mpo, 20, MySqlSessionUni.SHA1HashSize);

        byte[] mpo2 = managed.ComputeHash(mpo);

        // XORs the stage-1 hash into mpo2 in place, giving the bytes that are sent.
        MyCrypt(DelphiSystem.GetMetaFromObject(this) as SessionFactory, mpo2, hpo, 20);
        net.WriteBytes(mpo2);
      } finally {
        managed.Free();
      }
    }
    /// <summary>
    /// Sends the init-db command with the name encoded by Encoding.Default and receives the reply;
    /// database is updated afterwards, including when there is no transport and the command is
    /// skipped.
    /// </summary>
    public void SelectDb(AnsiString database)
    {
      byte[] passwd = System.Text.Encoding.Default.GetBytes(DelphiSystem.AnsiToString(database.Data));
      SimpleCommand(TServerCommand.scInitDb, passwd, (passwd != null) ?
        passwd.Length : 0, false);
      this.database = database;
    }

    public AnsiString Statistics()
    {
      AnsiString result;

      SimpleCommand(TServerCommand.scStatistics, null, 0, false);
      // The whole reply packet is read as the statistics text.
      result = net.ReadString(net.Length);

      return result;
    }

    public void Ping()
    {
      SimpleCommand(TServerCommand.scPing, null, 0, false);
    }

    [System.ComponentModel.BrowsableAttribute(false)]
    public TCRIOHandler IOHandler
    {
      get { return FIOHandler; }
      set { FIOHandler = value; }
    }

    [System.ComponentModel.BrowsableAttribute(false)]
    public THttpOptions HttpOptions
    {
      get { return FHttpOptions; }
      set { FHttpOptions = value; }
    }

    /// <summary>
    /// These members delegate to TObjectHelper; the static ones take the class reference in place
    /// of an instance.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasTypeAttribute(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethodAttribute(4)]
    public static string ClassName(
                         SessionFactory Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethodAttribute(4)]
    public static bool ClassNameIs(
                       SessionFactory Self,
                       [In]string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethodAttribute(4)]
    [return: TAliasTypeAttribute(typeof(ClassReference))]
    public static ClassReference ClassParent(
                             SessionFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethodAttribute(4)]
    public static Type ClassInfo(
                       SessionFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethodAttribute(4)]
    public static bool InheritsFrom(
                       SessionFactory Self,
                       ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethodAttribute(4)]
    public static System.Reflection.MemberInfo MethodAddress(
                                        SessionFactory Self,
                                        [In]string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethodAttribute(4)]
    public static string MethodName(
                         SessionFactory Self,
                         System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In]string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Runs the MySqlSessionUni type initializer first so its static members are ready before any
    /// session is used.
    /// </summary>
    static TMySqlSession() {
      RuntimeHelpers.RunClassConstructor(typeof(MySqlSessionUni).TypeHandle);
    }
    /// <summary>
    /// Answers a server local-file request. The file is sent in chunks, each as its own packet,
    /// then an empty packet ends the upload and the server's reply is received for ReadQueryResult.
    /// The terminator and the receive run in finally, so a rejected name or an unreadable file
    /// still ends the exchange before the exception propagates.
    /// </summary>
    private static void LoadLocalFile(
                        [In]TMySqlSession Self,
                        AnsiString FileName)
    {
      long count = 0; long BytesRead = 0;
      bool requested = false;
      TFileStream stream = null;
      byte[] Buffer = null;

      try {
        Self.net.Clear();
        // Only a file that the sent query names in a LOCAL INFILE string is uploaded (the string
        // read without its escapes); otherwise the finally block answers with an empty packet.
        foreach (Match m in Regex.Matches(DelphiSystem.AnsiToString(Self.query.Data),
          @"\bLOCAL\s+INFILE\s+'((?:[^'\\]|\\.|'')*)'", RegexOptions.IgnoreCase | RegexOptions.Singleline))
          requested |= Regex.Replace(m.Groups[1].Value, @"\\(.)|'(')", "$1$2", RegexOptions.Singleline)
            == DelphiSystem.AnsiToString(FileName.Data);
        if (!requested)
          throw new EMySqlException(2068/*CR_LOAD_DATA_LOCAL_INFILE_REJECTED*/,
            "LOAD DATA LOCAL INFILE file request rejected: the query does not name this file");
        stream = new TFileStream(DelphiSystem.AnsiToString(FileName.Data), 32 /*fmOpenRead or fmShareDenyWrite*/);
        // Chunk size is BufferLength - 16 rounded up to a multiple of 4096, so a BufferLength of
        // 65536 gives 65520, which rounds up to 65536; Math.Max keeps it non-negative.
        Buffer = new byte[Math.Max(AlignUp(MySqlNetUni.BufferLength - 16, 4096), 0)];

        // The size is taken once, and exactly that many bytes are sent.
        BytesRead = stream.Size;

        while (BytesRead > 0) {
          count = Math.Min(BytesRead, (long)((Buffer != null) ?
            Buffer.Length : 0));
          stream.ReadBuffer(ref Buffer[0], (int)count);
          Self.net.WriteBytes(Buffer, 0, (int)count);
          Self.net.Send();
          BytesRead -= count;
        }
      } finally {
        if (stream != null)
          stream.Free();
        Self.net.SendEmpty();
        Self.net.Receive();
      }
    }
    /// <summary>
    /// Rounds A up to a multiple of L, which must be a power of two: AlignUp(5000, 4096) = 9095
    /// &amp; ~4095 = 8192.
    /// </summary>
    private static int AlignUp([In]int A, [In]int L)
    {
      return A + L - 1 & ~(L - 1);
    }
    /// <summary>
    /// When SSL was negotiated, the packet written so far, holding only the flags, is sent in
    /// clear. The TCP-SSL or handler transport is then marked secure, and the next packet starts
    /// with a zero in place of the flag field, 4 or 2 bytes to match the layout.
    /// </summary>
    private static void StartSecureConnection([In]TMySqlSession Self, [In]ref ClientFlagHolder flags)
    {
      if ((flags.clientflag & 2048/*CLIENT_SSL*/) > 0) {
        Self.net.Send();
        if (Self.net.Vio is TCRVioTcpSSL) {
          (Self.net.Vio as TCRVioTcpSSL).isSecure = true;
        } else if (Self.net.Vio is TCRVioHandler) {
          (Self.net.Vio as TCRVioHandler).IsSecure = true;
        }

        if ((flags.clientflag & 512/*CLIENT_PROTOCOL_41*/) > 0)
          Self.net.WriteInt32(0);
        else
          Self.net.WriteInt16(0);
      }
    }
  }
}
