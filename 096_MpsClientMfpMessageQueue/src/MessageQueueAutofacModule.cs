/*
 * Registers the card listener settings, the card event processor and the queue classes as
 * singletons. It then exposes the queue interfaces through the named set that matches the name tag
 * read from the environment. Under OnSite the in-memory queue fills all three roles. Under InCloud
 * the SQS queue listens and handles initialization, while the dummy queue takes writes.
 */
using Autofac;
using Mps.Client.Mfp.MessageQueue.Implementation;
using Mps.Client.Mfp.MessageQueue.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.Service.Commons.Utilities.Implementation;

namespace Mps.Client.Mfp.MessageQueue
{
    public class MessageQueueAutofacModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            var nameTag = NameTagResolver.GetNameTagFromEnvironment();

            // Amazon Card Listener Environment Config
            builder.RegisterType<AmazonCardListenerEnvironment>().As<ICardListenerEnvironment>().SingleInstance();

            // Card Event Processor
            builder.RegisterType<CardEventProcessor>().As<ICardEventProcessor>().SingleInstance();

            // Card Event Queue implementations
            builder.RegisterType<CardEventInMemoryQueue>()
                .Named<ICardEventQueueListener>("OnSite")
                .Named<ICardEventQueueWriter>("OnSite")
                .Named<ICardReaderInitializedHandler>("OnSite")
                .SingleInstance();
            builder.RegisterType<CardEventSqsQueue>()
                .Named<ICardEventQueueListener>("InCloud")
                .Named<ICardReaderInitializedHandler>("InCloud")
                .SingleInstance();
            builder.RegisterType<CardEventDummyQueue>()
                .Named<ICardEventQueueWriter>("InCloud")
                .SingleInstance();

            // Route mechanims to intended queue implementation
            builder.Register(c => c.ResolveNamed<ICardEventQueueListener>(nameTag))
                .As<ICardEventQueueListener>()
                .SingleInstance();
            // The in-memory queue is one singleton registration under three names, so the writer
            // and listener resolved here share one backing store.
            builder.Register(c => c.ResolveNamed<ICardEventQueueWriter>(nameTag))
                .As<ICardEventQueueWriter>()
                .SingleInstance();
            // A name tag with no matching named registration makes these resolutions fail when
            // they are first requested.
            builder.Register(c => c.ResolveNamed<ICardReaderInitializedHandler>(nameTag))
                .As<ICardReaderInitializedHandler>()
                .SingleInstance();
        }
    }
}
