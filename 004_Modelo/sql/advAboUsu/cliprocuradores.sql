-- advAboUsu: the court representatives (icodprocurador = procurad.icodpro) linked to each client or third party (icodcli); id is the identity.
CREATE TABLE [dbo].[cliprocuradores] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NOT NULL,
    [icodprocurador] int NOT NULL,
    [numreferencia] nvarchar(255) NULL,
    [estado1] nvarchar(255) NULL,
    [estado2] nvarchar(255) NULL,
    [estado3] nvarchar(255) NULL,
    CONSTRAINT [PK_cliprocuradores] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
