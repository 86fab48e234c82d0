/*
 * Base Unity component; TcpTransport calls its overridable processMessage for each decoded message
 * of its registered type.
 */
using Thrift.Protocol;
using UnityEngine;

namespace FennoDex.Network.Tcp.Handler {
	public class MessageHandler : MonoBehaviour {

		public string luaName;

		void Awake() {
        }

        public virtual void processMessage(TBase msg) {

		}

		void OnDestroy() {
		}
	}
}
