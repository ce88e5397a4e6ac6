#!/usr/bin/env bash
# Builds and starts the gateway server window under mono, with an MQTT broker on this machine.
# MQTT_HOST / MQTT_PORT choose the broker (default 127.0.0.1:1883); a local mosquitto is started
# when that is this machine and nothing listens there yet.
set -eu
cd "$(dirname "$0")"
host=${MQTT_HOST:-127.0.0.1}
port=${MQTT_PORT:-1883}
if [ "$host" = 127.0.0.1 ] && ! (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then
    mosquitto -p "$port" -d
    sleep 1
fi
dotnet build GatewayServer_EXE/GatewayServerEXE.csproj -nologo -v q
bin=GatewayServer_EXE/bin/Debug/net48
cat > $bin/GatewayServerEXE.exe.config <<XML
<?xml version="1.0" encoding="utf-8"?>
<configuration>
  <configSections>
    <sectionGroup name="applicationSettings" type="System.Configuration.ApplicationSettingsGroup, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089">
      <section name="GatewayServer_Core.Properties.Settings" type="System.Configuration.ClientSettingsSection, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" requirePermission="false" />
    </sectionGroup>
  </configSections>
  <applicationSettings>
    <GatewayServer_Core.Properties.Settings>
      <setting name="MqttBrokerHost" serializeAs="String"><value>$host</value></setting>
      <setting name="MqttBrokerPort" serializeAs="String"><value>$port</value></setting>
    </GatewayServer_Core.Properties.Settings>
  </applicationSettings>
</configuration>
XML
export MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a -s "-screen 0 1280x1024x24" mono $bin/GatewayServerEXE.exe
else
    exec mono $bin/GatewayServerEXE.exe
fi
