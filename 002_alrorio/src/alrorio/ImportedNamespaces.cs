// Namespaces that files of this library import; they hold nothing.
namespace draretra.utils { }
namespace draretra.system.tools { }
namespace draretra.business.profiles { }
namespace draretra.http { }
namespace alrorio.system.services { }
namespace alrorio.user.message { }
namespace alrorio.theme { }
namespace alrorio.page { }
namespace alrorio.http { }
namespace alrorio.mail { }
namespace alrorio.form { }
