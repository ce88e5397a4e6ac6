/*
 * Singleton that starts the MQTT module, collects received messages in a locked list, and
 * processes them in arrival order on a background thread. The MQTT callback calls
 * OnMqttMsg_AsyncDealWith, which appends to _mqttMsgs. The worker thread takes messages from the
 * front, tries to parse each as an HTLog and then as a PTALog, and calls the matching method on
 * every registered ICoreEventHandler. Handlers therefore run on the worker thread, not on the MQTT
 * callback thread. Create connects first and then starts the thread; Dispose asks the thread to
 * stop and then releases the MQTT module.
 */
using WelreNor.DataType.IoT;
using WelreNor.Net;
using System;
using System.Collections.Generic;
using System.Threading;

namespace GatewayServer_Core
{
    /// <summary>
    /// 网关服务核心类（单例）
    /// 职责：
    /// 1. 管理MQTT连接与消息接收
    /// 2. 解析消息数据
    /// 3. 通知外部监听者数据变化
    /// </summary>
    public class Core : IDisposable
    {

        #region 单例模式

        /// <summary>
        /// Lazy with a factory uses its default thread-safe mode, so only one Core is built, on the
        /// first read of Instance.
        /// </summary>
        private static Lazy<Core> _lazy = new Lazy<Core>(() => new Core());
        public static Core Instance { get { return _lazy.Value; } }

        private Core() { }

        #endregion

        #region 事件处理器管理

        /// <summary>
        /// 注册数据变化事件处理器
        /// </summary>
        public void AddEventHandler(ICoreEventHandler handler)
        {
            // Null and duplicate handlers are ignored, so each handler is notified at most once
            // per message.
            if (handler != null && !_dataEventHandlers.Contains(handler))
            {
                _dataEventHandlers.Add(handler);
            }
        }

        /// <summary>
        /// 移除数据变化事件处理器
        /// </summary>
        public void RemoveEventHandler(ICoreEventHandler handler)
        {
            // Removing a handler that was never added has no effect.
            if (handler != null)
            {
                _dataEventHandlers.Remove(handler);
            }
        }

        /// <summary>
        /// The worker thread iterates this list in registration order.
        /// </summary>
        private List<ICoreEventHandler> _dataEventHandlers = new List<ICoreEventHandler>();

        #endregion

        #region 成员变量

        /// <summary>MQTT通信模块实例</summary>
        CommunicateModule_MQTT _mqttModule;

      



        /// <summary>待处理的MQTT消息队列（线程安全）</summary>
        private readonly List<MqttMsg> _mqttMsgs = new List<MqttMsg>();


        #endregion

        #region 线程控制

        /// <summary>后台处理线程</summary>
        Thread _thread = null;

        /// <summary>线程运行标志</summary>
        bool _runningThread = false;

        #endregion

        #region 公共方法

        /// <summary>
        /// 初始化服务（启动MQTT连接和后台线程）
        /// </summary>
        public void Create()
        {



            // An exception while connecting is passed on to the caller, and the worker thread is not started.
            if (_mqttModule == null)
            {
    
                try
                {
                    _mqttModule = new CommunicateModule_MQTT();
                    _mqttModule.Create();
                }
                catch
                {
                    // Clearing the field lets a later Create try the connection again from the
                    // start.
                    if (_mqttModule != null)
                    {
                        _mqttModule.Dispose();
                        _mqttModule = null;
                    }
                    throw;
                }
            }


            // The worker is started only once a connected module exists.
            StartThread();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            StopThread();

           

            if (_mqttModule != null)
            {
                _mqttModule.Dispose();
                _mqttModule = null;
            }
        }



        #endregion

        #region 线程管理


        /// <summary>
        /// 启动后台线程
        /// </summary>
        private void StartThread()
        {
            if (_thread == null)
            {
                _thread = new Thread(ThreadFunc_AsyDealWithMsgs);
            }
            // The flag is set before Start, so the loop's first check sees true.
            _runningThread = true;
            _thread.Start();
        }

        /// <summary>
        /// 停止后台线程
        /// </summary>
        private void StopThread()
        {
            _runningThread = false;
            // Clearing the flag ends the loop after its current pass; the caller waits in 100 ms
            // steps while the thread reports the Running state.
            while (_thread != null && _thread.ThreadState == System.Threading.ThreadState.Running)
            {
                Thread.Sleep(100);
            }
            _thread = null;
        }

        /// <summary>
        /// 后台线程执行函数（异步处理MQTT消息）
        /// </summary>
        void ThreadFunc_AsyDealWithMsgs()
        {
            while (_runningThread)
            {



                MqttMsg msg = null;
                // This lock is shared with OnMqttMsg_AsyncDealWith. Only the removal happens
                // inside it, and the message is processed after the lock is released, so the
                // producer is not held up while handlers run.
                lock (_mqttMsgs)
                {
                    if (_mqttMsgs.Count > 0)
                    {
                        // Taking index 0 gives first-in, first-out order: if A and then B are
                        // queued, A is dispatched first.
                        msg = _mqttMsgs[0];
                        _mqttMsgs.RemoveAt(0);
                    }
                }
                if (msg != null)
                {
                    // An exception from parsing or from a handler is discarded, and the loop moves
                    // on to the next message.
                    try
                    {
                        DealWithMsg_MQTT(msg);

                    }
                    catch
                    {

                    }
                }



                // The loop pauses about 1 ms on every pass, even after handling a message, and
                // handles at most one message per pass.
                Thread.Sleep(1);
                Thread.Yield();      // 让出CPU时间片
                 
            }//while        
        }

        #endregion

        #region 内部方法



        /// <summary>
        /// 解析MQTT消息并通知事件处理器
        /// </summary>
        /// <param name="msg">MQTT消息对象</param>
        void DealWithMsg_MQTT(MqttMsg msg)
        {
            if (msg == null) return;

            // HTLog is tried first, and PTALog only when that returns null, so one message raises
            // at most one kind of event.
            var htLog = TryParseMqttMsg_HTLog_SaveToDB(msg);
            if (htLog != null)
            {
                foreach (var ev in _dataEventHandlers)
                {
                    ev.OnHTLog(htLog);
                }
            }
            else
            {
                var ptaLog = TryParseMqttMsg_PTALog_SaveToDB(msg);
                if (ptaLog != null)
                {
                    foreach (var ev in _dataEventHandlers)
                    {
                        ev.OnPTALog(ptaLog);
                    }
                }
            }

        }

        /// <summary>
        /// Returns the result of HTLog.LoadFromMqttTopicMsg unchanged, which is null when the
        /// message is not an HTLog.
        /// </summary>
        HTLog TryParseMqttMsg_HTLog_SaveToDB(MqttMsg msg)
        {       
            // 解析载荷并创建温湿度对象
            var htStatus = HTLog.LoadFromMqttTopicMsg(msg);
            if (htStatus != null)
            {
                return htStatus;
            }

            return null;
        }

        /// <summary>
        /// Returns the result of PTALog.LoadFromMqttTopicMsg unchanged, which is null when the
        /// message is not a PTALog.
        /// </summary>
        PTALog TryParseMqttMsg_PTALog_SaveToDB(MqttMsg msg)
        {

            var ptaData = PTALog.LoadFromMqttTopicMsg(msg);
            if (ptaData != null)
            {
                return ptaData;
            }

            return null;
        }



        /// <summary>
        /// MQTT消息接收处理（由通信模块回调）
        /// </summary>
        /// <param name="topic">消息主题</param>
        /// <param name="payload">消息载荷</param>
        internal void OnMqttMsg_AsyncDealWith(string topic, string payload)
        {
            // The timestamp is the local receive time when the message is enqueued, not the time
            // it is processed.
            var m = new MqttMsg(DateTime.Now, topic, payload);
            if (_mqttMsgs != null)
            {
                lock (_mqttMsgs)
                {
                    _mqttMsgs.Add(m); //异步处理
                }
            }
        }
        #endregion
    }



}
