#!/usr/bin/env python3
"""Stand-in for a Microsoft SQL Server: it accepts TDS logins, so that SqlConnection.Open succeeds.

It listens on 127.0.0.1 at the port given on the command line (python3 stubs/sqlserver.py 14330),
answers the pre-login with "encryption not supported", accepts any login with LOGINACK and DONE,
and answers every later request with DONE. It stores and runs nothing.
"""
import socket
import struct
import sys
import threading

PRELOGIN, LOGIN7, REPLY = 0x12, 0x10, 0x04


def read_message(conn):
    """Reads the packets of one TDS message; returns its type and payload, or None at the end."""
    payload, kind = b"", None
    while True:
        header = conn.recv(8, socket.MSG_WAITALL)
        if len(header) < 8:
            return None
        kind, status, length = header[0], header[1], struct.unpack(">H", header[2:4])[0]
        payload += conn.recv(length - 8, socket.MSG_WAITALL) if length > 8 else b""
        if status & 0x01:
            return kind, payload


def send_reply(conn, payload):
    conn.sendall(struct.pack(">BBHHBB", REPLY, 0x01, len(payload) + 8, 0, 1, 0) + payload)


def prelogin_reply():
    # Options VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS, then their data.
    options = [(0x00, bytes([15, 0, 0x07, 0xD0, 0, 0])), (0x01, b"\x02"), (0x02, b"\x00"), (0x03, b""), (0x04, b"\x00")]
    offset, table, data = 5 * len(options) + 1, b"", b""
    for token, value in options:
        table += struct.pack(">BHH", token, offset + len(data), len(value))
        data += value
    return table + b"\xff" + data


def done(tds_version):
    # DONE: status, current command and a row count of 8 bytes from TDS 7.2 on, 4 before.
    return b"\xfd" + struct.pack("<HH", 0, 0) + (b"\0" * (8 if tds_version >= 0x72000000 else 4))


def login_reply(login):
    tds_version = struct.unpack("<I", login[4:8])[0]
    name = "SQL stand-in".encode("utf-16-le")
    body = b"\x01" + struct.pack(">I", tds_version) + bytes([len(name) // 2]) + name + bytes([15, 0, 0x07, 0xD0])
    return b"\xad" + struct.pack("<H", len(body)) + body + done(tds_version), tds_version


def serve(conn):
    tds_version = 0x74000004
    with conn:
        while True:
            message = read_message(conn)
            if message is None:
                return
            kind, payload = message
            if kind == PRELOGIN:
                send_reply(conn, prelogin_reply())
            elif kind == LOGIN7:
                reply, tds_version = login_reply(payload)
                send_reply(conn, reply)
            else:
                send_reply(conn, done(tds_version))


def main():
    server = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
    server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    server.bind(("127.0.0.1", int(sys.argv[1])))
    server.listen()
    print("listening on 127.0.0.1:" + sys.argv[1], flush=True)
    while True:
        conn, _ = server.accept()
        threading.Thread(target=serve, args=(conn,), daemon=True).start()


if __name__ == "__main__":
    main()
