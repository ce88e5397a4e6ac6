#!/usr/bin/env bash
# Debian's mail servers on 127.0.0.1 for the e-mail screens (run as root; no systemd: the daemons are started
# directly): dovecot POP3 on 127.0.0.1:110 and exim4 SMTP on 127.0.0.1:25, both for the local user
# mailtest (password mailtest), whose mailbox is the maildir ~mailtest/Maildir (no locks: a reader's open POP3
# session does not hold up delivery); exim4 takes mail.test as a local domain and offers no STARTTLS.
# Needs: apt-get install dovecot-pop3d exim4-daemon-light
set -eu
id mailtest > /dev/null 2>&1 || useradd -m mailtest
echo mailtest:mailtest | chpasswd
mkdir -p ~mailtest/Maildir/new ~mailtest/Maildir/cur ~mailtest/Maildir/tmp && chown -R mailtest: ~mailtest/Maildir
printf 'listen = 127.0.0.1\nmail_location = maildir:~/Maildir\n' > /etc/dovecot/local.conf
sed -i -e "s/^dc_other_hostnames=.*/dc_other_hostnames='mail.test'/" -e "s/^dc_localdelivery=.*/dc_localdelivery='maildir_home'/" /etc/exim4/update-exim4.conf.conf
# a plain local server: no STARTTLS (it would offer a self-signed certificate)
printf 'MAIN_TLS_ENABLE = yes\nMAIN_TLS_ADVERTISE_HOSTS =\n' > /etc/exim4/exim4.conf.localmacros
update-exim4.conf
# (re)start both, so that daemons a package's init script may have started take this configuration
dovecot stop 2> /dev/null || true
[ -f /run/exim4/exim.pid ] && kill "$(cat /run/exim4/exim.pid)" 2> /dev/null || true
sleep 1
# started apart from the caller's output (dovecot would keep it open)
dovecot < /dev/null > /dev/null 2>&1
exim4 -bd -q30m < /dev/null > /dev/null 2>&1
sleep 1
