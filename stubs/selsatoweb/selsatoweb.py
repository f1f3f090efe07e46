#!/usr/bin/env python3
"""Stand-in for the SelsatoWeb server, which can't be had here. It answers only the requests that
Selsato Analise's AmbienteService sends (its URL constants), from its own files:

  DIR/usuarios.txt   one "usuario senha" per line
  DIR/fazendas.txt   one "usuario;cdfazenda;codigoBanco;codigoWeb;nome;arquivo.fbk" per line,
                     the .fbk files (farm backups, gbak) beside it

Start:  python3 stubs/selsatoweb/selsatoweb.py DIR [PORT] [HASH]
        (127.0.0.1, port 8080 by default; HASH is the security hash the app sends)
and point the app's setting SelsatoWebUrl at http://127.0.0.1:PORT.
"""
import io
import os
import secrets
import sys
import zipfile
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse
from xml.sax.saxutils import escape

DIR = sys.argv[1] if len(sys.argv) > 1 else "."
PORT = int(sys.argv[2]) if len(sys.argv) > 2 else 8080
HASH = sys.argv[3] if len(sys.argv) > 3 else "SECURITY_HASH_PLACEHOLDER"
SESSIONS = {}  # JSESSIONID -> logged-in user, or None


def read_lines(name):
    with open(os.path.join(DIR, name), encoding="utf-8") as f:
        return [line.strip() for line in f if line.strip()]


def farms_of(user):
    farms = (line.split(";") for line in read_lines("fazendas.txt"))
    return [f for f in farms if f[0] == user]


class Handler(BaseHTTPRequestHandler):
    def reply(self, status, body, content_type="text/plain; charset=utf-8", headers=()):
        data = body.encode("utf-8") if isinstance(body, str) else body
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.send_header("Cache-Control", "no-store")
        for name, value in headers:
            self.send_header(name, value)
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        url = urlparse(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        if url.path == "/selsatoweb/login/Index":
            session = secrets.token_hex(16)
            SESSIONS[session] = None
            return self.reply(200, "<html><body>SelsatoWeb</body></html>", "text/html; charset=utf-8",
                              [("Set-Cookie", "JSESSIONID=%s; Path=/selsatoweb" % session)])
        if url.path == "/selsatoweb/login/selsatoweb_security":
            if q.get("JSESSIONID") not in SESSIONS:
                return self.reply(403, "Sessão inválida")
            users = dict(line.split(" ", 1) for line in read_lines("usuarios.txt"))
            if users.get(q.get("username")) != q.get("password"):
                return self.reply(200, "Usuário ou senha incorretos")
            SESSIONS[q["JSESSIONID"]] = q["username"]
            return self.reply(200, "OK")
        if url.path == "/selsatoweb/login/process/Semaforo":
            if q.get("hash") != HASH:
                return self.reply(403, "Hash inválido")
            if q.get("ACAO") == "recebeListaFazendasXML":
                user = SESSIONS.get(q.get("JSESSIONID"))
                if user is None:
                    return self.reply(403, "Sessão não autenticada")
                items = "".join(
                    "<fazenda><cdfazenda>%s</cdfazenda><codigoBanco>%s</codigoBanco><codigoWeb>%s</codigoWeb>"
                    "<nome>%s</nome></fazenda>" % (f[1], f[2], f[3], escape(f[4])) for f in farms_of(user))
                return self.reply(200, "<list>%s</list>" % items, "text/xml; charset=utf-8")
            if q.get("ACAO") == "retornaUltimoBackup":
                farm = next((f for f in (l.split(";") for l in read_lines("fazendas.txt")) if f[3] == q.get("id_selsato")), None)
                if farm is None:
                    return self.reply(404, "Fazenda não encontrada")
                buffer = io.BytesIO()
                with zipfile.ZipFile(buffer, "w", zipfile.ZIP_DEFLATED) as archive:
                    archive.write(os.path.join(DIR, farm[5]), farm[5])
                return self.reply(200, buffer.getvalue(), "application/zip")
        return self.reply(404, "Não encontrado")


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
