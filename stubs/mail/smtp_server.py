#!/usr/bin/python3
"""Stand-in for the site's mail server (core_config webmail_*): an SMTP server on 127.0.0.1 that
offers STARTTLS, accepts the one sign-in given on the command line, and keeps each message it
receives as a .eml file in a folder.

usage: smtp_server.py PORT FOLDER CERT KEY USERNAME PASSWORD
"""
import os, ssl, sys, time, itertools
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

port, folder, cert, key, username, password = sys.argv[1:7]
os.makedirs(folder, exist_ok=True)
counter = itertools.count(1)


class Keep:
    async def handle_DATA(self, server, session, envelope):
        name = os.path.join(folder, "%d-%03d.eml" % (time.time(), next(counter)))
        with open(name + ".part", "wb") as f:
            f.write(envelope.original_content or envelope.content)
        os.rename(name + ".part", name)
        return "250 Message accepted for delivery"


def authenticate(server, session, envelope, mechanism, auth_data):
    ok = auth_data.login.decode() == username and auth_data.password.decode() == password
    return AuthResult(success=ok)


context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
context.load_cert_chain(cert, key)
# Mono's TLS client offers only signature algorithms that OpenSSL's default security level refuses.
context.set_ciphers("DEFAULT:@SECLEVEL=0")
controller = Controller(Keep(), hostname="127.0.0.1", port=int(port), server_hostname="localhost",
                        tls_context=context, require_starttls=True, authenticator=authenticate,
                        auth_require_tls=True)
controller.start()
print("mail stand-in on 127.0.0.1:%s, messages in %s" % (port, folder), flush=True)
try:
    while True:
        time.sleep(3600)
finally:
    controller.stop()
