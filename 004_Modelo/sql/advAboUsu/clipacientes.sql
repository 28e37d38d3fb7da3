-- advAboUsu: the patients (icodpaciente) linked to each client, and whether the client is the one invoiced (facturar); id is the identity.
CREATE TABLE [dbo].[clipacientes] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NULL,
    [icodpaciente] int NULL,
    [estado1] nvarchar(255) NULL,
    [estado2] nvarchar(255) NULL,
    [estado3] nvarchar(255) NULL,
    [estado4] nvarchar(255) NULL,
    [estado5] nvarchar(255) NULL,
    [estado6] nvarchar(255) NULL,
    [facturar] smallint NULL,
    CONSTRAINT [PK_clipacientes] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
