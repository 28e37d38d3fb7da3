// Stand-in for the Google Drive API v2 service of the old client library (Google.Apis.Drive.v2 and
// .Data): the resources, requests and data types that the parts use.
using System.Collections.Generic;
using System.IO;
using Google.Apis.Drive.v2.Data;
using Google.Apis.Requests;
using Google.Apis.Services;
using File = Google.Apis.Drive.v2.Data.File;

namespace Google.Apis.Drive.v2
{
    public class DriveService : BaseClientService
    {
        public DriveService(Initializer initializer) : base(initializer)
        {
            Files = new FilesResource(this);
            About = new AboutResource(this);
            Permissions = new PermissionsResource(this);
        }

        public override string BaseUri
        {
            get { return "https://www.googleapis.com/drive/v2/"; }
        }

        public FilesResource Files { get; private set; }

        public AboutResource About { get; private set; }

        public PermissionsResource Permissions { get; private set; }
    }

    public class AboutResource
    {
        private readonly DriveService service;

        internal AboutResource(DriveService service)
        {
            this.service = service;
        }

        public class GetRequest : ClientServiceRequest<About>
        {
            internal GetRequest(DriveService service) : base(service, "about")
            {
            }
        }

        public GetRequest Get()
        {
            return new GetRequest(service);
        }
    }

    public class FilesResource
    {
        private readonly DriveService service;

        internal FilesResource(DriveService service)
        {
            this.service = service;
        }

        public class ListRequest : ClientServiceRequest<FileList>
        {
            internal ListRequest(DriveService service) : base(service, "files")
            {
            }

            /// <summary>
            /// MaxResults and Q never reach the request in this stub; the client library sends them
            /// as query parameters.
            /// </summary>
            public int? MaxResults { get; set; }

            public string Q { get; set; }
        }

        public class InsertRequest : ClientServiceRequest<File>
        {
            internal InsertRequest(DriveService service) : base(service, "files")
            {
            }
        }

        public class InsertMediaUpload
        {
            private readonly DriveService service;

            internal InsertMediaUpload(DriveService service)
            {
                this.service = service;
            }

            public bool? Convert { get; set; }

            /// <summary>
            /// Never set in this stub, so it stays null; in the client library it holds the created
            /// file after a successful upload.
            /// </summary>
            public File ResponseBody { get; private set; }

            public void Upload()
            {
                throw ClientServiceRequest<File>.Fallo(service, "upload/files");
            }
        }

        public class DeleteRequest : ClientServiceRequest<string>
        {
            internal DeleteRequest(DriveService service, string fileId) : base(service, "files/" + fileId)
            {
            }
        }

        public class GetRequest : ClientServiceRequest<File>
        {
            internal GetRequest(DriveService service, string fileId) : base(service, "files/" + fileId)
            {
            }
        }

        public class UpdateRequest : ClientServiceRequest<File>
        {
            internal UpdateRequest(DriveService service, string fileId) : base(service, "files/" + fileId)
            {
            }
        }

        public ListRequest List()
        {
            return new ListRequest(service);
        }

        public InsertRequest Insert(File body)
        {
            return new InsertRequest(service);
        }

        /// <summary>
        /// Body, stream and content type are ignored here and Convert is never sent; the client
        /// library uploads the stream as the file's content with that type.
        /// </summary>
        public InsertMediaUpload Insert(File body, Stream stream, string contentType)
        {
            return new InsertMediaUpload(service);
        }

        public DeleteRequest Delete(string fileId)
        {
            return new DeleteRequest(service, fileId);
        }

        public GetRequest Get(string fileId)
        {
            return new GetRequest(service, fileId);
        }

        /// <summary>
        /// The body is ignored in this stub, as it is in both Insert overloads and in
        /// Permissions.Insert; the client library sends it as the request body.
        /// </summary>
        public UpdateRequest Update(File body, string fileId)
        {
            return new UpdateRequest(service, fileId);
        }
    }

    public class PermissionsResource
    {
        private readonly DriveService service;

        internal PermissionsResource(DriveService service)
        {
            this.service = service;
        }

        public class InsertRequest : ClientServiceRequest<Permission>
        {
            internal InsertRequest(DriveService service, string fileId) : base(service, "files/" + fileId + "/permissions")
            {
            }
        }

        public class GetIdForEmailRequest : ClientServiceRequest<PermissionId>
        {
            internal GetIdForEmailRequest(DriveService service, string email) : base(service, "permissionIds/" + email)
            {
            }
        }

        public class DeleteRequest : ClientServiceRequest<string>
        {
            internal DeleteRequest(DriveService service, string fileId, string permissionId) : base(service, "files/" + fileId + "/permissions/" + permissionId)
            {
            }
        }

        public InsertRequest Insert(Permission body, string fileId)
        {
            return new InsertRequest(service, fileId);
        }

        public GetIdForEmailRequest GetIdForEmail(string email)
        {
            return new GetIdForEmailRequest(service, email);
        }

        public DeleteRequest Delete(string fileId, string permissionId)
        {
            return new DeleteRequest(service, fileId, permissionId);
        }
    }
}

namespace Google.Apis.Drive.v2.Data
{
    public class ParentReference
    {
        public string Id { get; set; }

        public bool? IsRoot { get; set; }
    }

    public class File
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public string MimeType { get; set; }

        public IList<ParentReference> Parents { get; set; }

        public IDictionary<string, string> ExportLinks { get; set; }
    }

    public class FileList
    {
        public IList<File> Items { get; set; }
    }

    public class About
    {
        public string RootFolderId { get; set; }
    }

    public class Permission
    {
        public string Value { get; set; }

        public string Type { get; set; }

        public string Role { get; set; }
    }

    public class PermissionId
    {
        public string Id { get; set; }
    }
}
