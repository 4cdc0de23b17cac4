using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;

namespace GSClientSecurityCommon
{
	/// <summary>
	/// The first element of the services' bindings: a call goes on without the calling thread's SynchronizationContext.
	/// The program calls the services from its windows' thread and waits there for the answer; under Mono, the web
	/// request under WCF's channel now and then hands the reading of the answer to that context, whose thread is the one
	/// waiting, and the call then waits out its send timeout.
	/// </summary>
	public class NoCallerContextBindingElement : BindingElement
	{
		/// <summary>The binding with this element first (its timeouts kept).</summary>
		public static Binding On(Binding binding)
		{
			var custom = new CustomBinding(binding);
			custom.Elements.Insert(0, new NoCallerContextBindingElement());
			return custom;
		}

		public override BindingElement Clone()
		{
			return new NoCallerContextBindingElement();
		}

		public override T GetProperty<T>(BindingContext context)
		{
			return context.GetInnerProperty<T>();
		}

		public override bool CanBuildChannelFactory<TChannel>(BindingContext context)
		{
			return typeof(TChannel) == typeof(IRequestChannel) && context.CanBuildInnerChannelFactory<TChannel>();
		}

		public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
		{
			return (IChannelFactory<TChannel>)new Factory(context.BuildInnerChannelFactory<IRequestChannel>());
		}

		/// <summary>Runs a step of a call with no SynchronizationContext on the calling thread, and puts the thread's back.</summary>
		private static T WithoutContext<T>(Func<T> step)
		{
			SynchronizationContext context = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(null);
			try { return step(); }
			finally { SynchronizationContext.SetSynchronizationContext(context); }
		}

		private class Factory : ChannelFactoryBase<IRequestChannel>
		{
			private readonly IChannelFactory<IRequestChannel> inner;

			public Factory(IChannelFactory<IRequestChannel> inner)
			{
				this.inner = inner;
			}

			protected override IRequestChannel OnCreateChannel(EndpointAddress address, Uri via) { return new Channel(this, inner.CreateChannel(address, via)); }
			protected override void OnOpen(TimeSpan timeout) { inner.Open(timeout); }
			protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginOpen(timeout, callback, state); }
			protected override void OnEndOpen(IAsyncResult result) { inner.EndOpen(result); }
			protected override void OnClose(TimeSpan timeout) { base.OnClose(timeout); inner.Close(timeout); }
			protected override void OnAbort() { base.OnAbort(); inner.Abort(); }
			public override T GetProperty<T>() { return inner.GetProperty<T>(); }
		}

		private class Channel : ChannelBase, IRequestChannel
		{
			private readonly IRequestChannel inner;

			public Channel(ChannelManagerBase manager, IRequestChannel inner) : base(manager)
			{
				this.inner = inner;
			}

			public EndpointAddress RemoteAddress { get { return inner.RemoteAddress; } }
			public Uri Via { get { return inner.Via; } }
			public Message Request(Message message) { return Request(message, DefaultSendTimeout); }
			public Message Request(Message message, TimeSpan timeout) { return WithoutContext(() => inner.Request(message, timeout)); }
			public IAsyncResult BeginRequest(Message message, AsyncCallback callback, object state) { return BeginRequest(message, DefaultSendTimeout, callback, state); }
			public IAsyncResult BeginRequest(Message message, TimeSpan timeout, AsyncCallback callback, object state) { return WithoutContext(() => inner.BeginRequest(message, timeout, callback, state)); }
			public Message EndRequest(IAsyncResult result) { return inner.EndRequest(result); }
			public override T GetProperty<T>() { return inner.GetProperty<T>(); }
			protected override void OnOpen(TimeSpan timeout) { inner.Open(timeout); }
			protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginOpen(timeout, callback, state); }
			protected override void OnEndOpen(IAsyncResult result) { inner.EndOpen(result); }
			protected override void OnClose(TimeSpan timeout) { inner.Close(timeout); }
			protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginClose(timeout, callback, state); }
			protected override void OnEndClose(IAsyncResult result) { inner.EndClose(result); }
			protected override void OnAbort() { inner.Abort(); }
		}
	}
}
