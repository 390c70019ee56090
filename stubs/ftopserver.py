#!/usr/bin/env python3
"""Stand-in for the two SOAP servers the uploader talks to, in the RPC form that Mono's
SoapHttpClientProtocol sends and reads:
  main server  <url>/FTOP-WS/FtopWSService  generateID, reportError, finalizeFileUpload
  print server http://<ps>/ps/ftop2ps.php   finalizePSFileUpload
Users and passwords come from users.txt beside this file. Records go to the data folder:
issued.txt (file ID, release code, user), errors.log (reported errors), jobs.log (finalized jobs),
ps.log (print server checks of uploaded files by name and size)."""
import argparse, os, random, struct, threading, xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

HERE = os.path.dirname(os.path.abspath(__file__))
lock = threading.Lock()
args = None


def record(name, line):
    with open(os.path.join(args.data, name), "a") as f:
        f.write(line + "\n")


def read_records(name):
    path = os.path.join(args.data, name)
    if not os.path.exists(path):
        return []
    with open(path) as f:
        return [l.rstrip("\n").split("\t") for l in f if l.strip()]


def users():
    with open(os.path.join(HERE, "users.txt")) as f:
        return dict(l.rstrip("\n").split(":", 1) for l in f if ":" in l and not l.startswith("#"))


def version(text):
    try:
        return tuple(int(p) for p in text.split("."))
    except ValueError:
        return (0,)


def generateID(p):
    if users().get(p.get("username")) != p.get("password"):
        return {"success": False, "errorMessage": "Invalid user name or password."}
    with lock:
        issued = read_records("issued.txt")
        file_id = max([int(r[0]) for r in issued] + [1000]) + 1
        codes = {r[1] for r in issued}
        code = "%06d" % random.randrange(10 ** 6)
        while code in codes:
            code = "%06d" % random.randrange(10 ** 6)
        record("issued.txt", "%d\t%s\t%s" % (file_id, code, p["username"]))
    return {"success": True, "errorMessage": "", "fileID": file_id, "releaseCode": code,
            "printServerList": args.print_servers,
            "updateAvailable": version(p.get("version", "")) < version(args.latest_version)}


def reportError(p):
    record("errors.log", "%s\t%s" % (p.get("fileID"), p.get("errorMessage", "").replace("\n", " ")))
    return True


def finalizeFileUpload(p):
    if [p.get("fileID"), p.get("releaseCode")] not in [r[:2] for r in read_records("issued.txt")]:
        return False
    record("jobs.log", "\t".join(p.get(k, "") for k in (
        "fileID", "releaseCode", "uploadedToServer", "zipFileName", "filename", "size",
        "sizeBeforeCompression", "pagesprinted", "color", "duplex", "numcopies", "uploadSeconds")))
    return True


def float32(number):
    return struct.unpack("f", struct.pack("f", number))[0]


def finalizePSFileUpload(p):
    path = os.path.join(args.upload, os.path.basename(p.get("filename", "")))
    # The uploader sends the size as a float, exact for whole numbers only up to 2**24: both sides
    # are compared as the 32-bit float it carries.
    ok = os.path.isfile(path) and float32(os.path.getsize(path)) == float32(float(p.get("size", "-1")))
    record("ps.log", "%s\t%s\t%s" % (p.get("filename"), p.get("size"), ok))
    return ok


SERVICES = {"/FTOP-WS/FtopWSService": ("urn:FtopWSService", (generateID, reportError, finalizeFileUpload)),
            "/ps/ftop2ps.php": ("urn:ftopPSWSDL", (finalizePSFileUpload,))}


def value(v):
    if isinstance(v, bool):
        return "xsd:boolean", "true" if v else "false"
    if isinstance(v, int):
        return "xsd:int", str(v)
    return "xsd:string", escape(v)


def reply(ns, method, result):
    if isinstance(result, dict):
        fields = "".join('<%s xsi:type="%s">%s</%s>' % ((k,) + value(v) + (k,)) for k, v in result.items())
        ret = '<return xsi:type="ns:generateIdReply">%s</return>' % fields
    else:
        ret = '<return xsi:type="%s">%s</return>' % value(result)
    return ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"'
            ' xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema"'
            ' soap:encodingStyle="http://schemas.xmlsoap.org/soap/encoding/"><soap:Body>'
            '<ns:%sResponse xmlns:ns="%s">%s</ns:%sResponse></soap:Body></soap:Envelope>' % (method, ns, ret, method))


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        ns, methods = SERVICES.get(self.path, (None, ()))
        try:
            call = ET.fromstring(body).find("{http://schemas.xmlsoap.org/soap/envelope/}Body")[0]
            method = call.tag.split("}")[-1]
            handler = {m.__name__: m for m in methods}[method]
        except (ET.ParseError, TypeError, IndexError, KeyError):
            self.send_error(404 if ns is None else 500)
            return
        params = {c.tag.split("}")[-1]: (c.text or "") for c in call}
        data = reply(ns, method, handler(params)).encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def main():
    global args
    ap = argparse.ArgumentParser()
    ap.add_argument("--data", required=True)
    ap.add_argument("--upload", required=True)
    ap.add_argument("--listen", nargs="+", default=["127.0.0.1:8080", "127.0.0.1:8081", "127.0.0.2:80"])
    ap.add_argument("--print-servers", default="127.0.0.2")
    ap.add_argument("--latest-version", default="1.1.0.0")
    args = ap.parse_args()
    servers = [ThreadingHTTPServer((h, int(p)), Handler) for h, p in (a.rsplit(":", 1) for a in args.listen)]
    print("listening on " + " ".join(args.listen), flush=True)
    for s in servers[1:]:
        threading.Thread(target=s.serve_forever, daemon=True).start()
    servers[0].serve_forever()


if __name__ == "__main__":
    main()
